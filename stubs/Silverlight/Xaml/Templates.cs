// Stand-in for the Silverlight runtime: XAML templates; LoadContent builds a fresh tree from the kept XAML with the same loader.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Markup;
using System.Xml.Linq;

namespace System.Windows
{
	public abstract partial class FrameworkTemplate : DependencyObject
	{
		internal XElement Content;
		internal object EventTarget;
		internal Assembly LocalAssembly;
		internal List<object> OuterScope;

		internal DependencyObject LoadTemplateContent()
		{
			return Content == null ? null : (DependencyObject)XamlLoader.LoadTemplate(this);
		}
	}

	public partial class DataTemplate : FrameworkTemplate
	{
		public DependencyObject LoadContent()
		{
			return LoadTemplateContent();
		}
	}
}

namespace System.Windows.Controls
{
	public sealed partial class ItemsPanelTemplate : FrameworkTemplate
	{
		internal DependencyObject LoadContent()
		{
			return LoadTemplateContent();
		}
	}
}
