// Stand-in for the Silverlight runtime: the XAML loader behind Application.LoadComponent and XamlReader.Load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Xml.Linq;

namespace System.Windows
{
	public partial class Application
	{
		/// <summary>Loads the XAML resource "/Assembly;component/path" into <paramref name="component"/> (the root element's
		/// attributes and children are applied to it).</summary>
		public static void LoadComponent(object component, Uri resourceLocator)
		{
			StreamResourceInfo info = GetResourceStream(resourceLocator);
			if (info == null)
				throw new XamlParseException("XAML resource not found: " + resourceLocator.OriginalString);
			string xaml;
			using (StreamReader reader = new StreamReader(info.Stream))
				xaml = reader.ReadToEnd();
			XamlLoader.Load(xaml, component, component.GetType().Assembly);
		}
	}
}

namespace System.Windows.Markup
{
	public static partial class XamlReader
	{
		/// <summary>Creates the object tree the XAML text describes and returns its root.</summary>
		public static object Load(string xaml)
		{
			return XamlLoader.Load(xaml, null, null);
		}
	}

	public partial class XamlParseException : Exception
	{
		public XamlParseException(string message) : base(message) { }
		public XamlParseException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>Creates objects from XAML elements: types by xmlns, members from attributes and property elements,
	/// content properties, names, events (wired to the root), StaticResource and Binding.</summary>
	internal sealed class XamlLoader
	{
		private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
		private const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
		private static readonly string[] PresentationNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Documents", "System.Windows.Shapes", "System.Windows.Media" };
		private static readonly string[] DefaultContentProperties = { "Children", "Content", "Child", "Inlines", "Items", "Figures", "Segments" };
		private static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		private readonly object eventTarget;
		private readonly Assembly localAssembly;
		private readonly Dictionary<string, object> names = new Dictionary<string, object>();
		private readonly List<object> scope;
		private readonly List<BindingWatcher> watchers = new List<BindingWatcher>();

		private XamlLoader(object eventTarget, Assembly localAssembly, IEnumerable<object> outerScope)
		{
			this.eventTarget = eventTarget;
			this.localAssembly = localAssembly;
			scope = outerScope == null ? new List<object>() : outerScope.ToList();
		}

		internal static object Load(string xaml, object component, Assembly localAssembly)
		{
			XElement element;
			try
			{
				element = XElement.Parse(xaml);
			}
			catch (Exception ex)
			{
				throw new XamlParseException(ex.Message, ex);
			}
			XamlLoader loader = new XamlLoader(component, localAssembly, null);
			return loader.LoadRoot(element, component);
		}

		/// <summary>A fresh tree of a template's content, with its own names; StaticResource sees the template's outer elements.</summary>
		internal static object LoadTemplate(FrameworkTemplate template)
		{
			XamlLoader loader = new XamlLoader(template.EventTarget, template.LocalAssembly, template.OuterScope);
			return loader.LoadRoot(template.Content, null);
		}

		private object LoadRoot(XElement element, object instance)
		{
			object result = Create(element, instance);
			FrameworkElement fe = result as FrameworkElement;
			if (fe != null)
			{
				if (fe.NameScopeTable == null)
					fe.NameScopeTable = names;
				else
				{
					foreach (KeyValuePair<string, object> n in names)
						fe.NameScopeTable[n.Key] = n.Value;
				}
			}
			foreach (BindingWatcher w in watchers)
				w.Update();
			return result;
		}

		#region Objects

		private object Create(XElement e, object instance)
		{
			Type type = instance != null ? instance.GetType() : ResolveType(e.Name, e);
			if (typeof(FrameworkTemplate).IsAssignableFrom(type))
			{
				FrameworkTemplate template = (FrameworkTemplate)Activator.CreateInstance(type);
				template.Content = e.Elements().FirstOrDefault();
				template.EventTarget = eventTarget;
				template.LocalAssembly = localAssembly;
				template.OuterScope = scope.ToList();
				return template;
			}
			if (instance == null && (type == typeof(string) || type.IsPrimitive || type.GetConstructor(Type.EmptyTypes) == null && !type.IsValueType))
				return ConvertText(e.Value.Trim(), type, e);
			object obj = instance ?? Activator.CreateInstance(type);
			scope.Add(obj);
			try
			{
				XAttribute name = e.Attribute(XName.Get("Name", X)) ?? e.Attribute("Name");
				if (name != null)
					RegisterName(name.Value, obj);
				foreach (XAttribute a in e.Attributes())
				{
					if (a.IsNamespaceDeclaration || a.Name.LocalName == "Name" && (a.Name.Namespace == X || a.Name.Namespace == XNamespace.None))
						continue;
					// Attributes in any other namespace, x:Key, x:Class and design-time ones among
					// them, are dropped without the mc:Ignorable check Silverlight makes, where an
					// unlisted unknown namespace is an error.
					if (a.Name.Namespace == XNamespace.None || a.Name.NamespaceName == Presentation || a.Name.NamespaceName.StartsWith("clr-namespace:"))
						SetAttribute(obj, a, e);
				}
				List<XNode> nodes = e.Nodes().Where(n => n is XElement || n is XText).ToList();
				for (int i = 0; i < nodes.Count; i++)
				{
					XElement child = nodes[i] as XElement;
					if (child != null && child.Name.LocalName.Contains("."))
						SetPropertyElement(obj, child);
					else if (child != null)
						AddContent(obj, Create(child, null), child);
					else
					{
						string text = Regex.Replace(((XText)nodes[i]).Value, @"\s+", " ");
						if (i == 0)
							text = text.TrimStart();
						if (i == nodes.Count - 1)
							text = text.TrimEnd();
						if (text.Trim().Length > 0)
							AddContent(obj, text, e);
					}
				}
			}
			finally
			{
				scope.RemoveAt(scope.Count - 1);
			}
			return obj;
		}

		private void RegisterName(string name, object obj)
		{
			names[name] = obj;
			PropertyInfo p = FindProperty(obj.GetType(), "Name");
			if (p != null && p.CanWrite && p.PropertyType == typeof(string))
				p.SetValue(obj, name);
		}

		/// <summary>Puts a child element (or text) into the object's content property.</summary>
		private void AddContent(object obj, object value, XElement element)
		{
			if (obj is IDictionary || obj is IList)
			{
				AddItem(obj, value, element);
				return;
			}
			PropertyInfo p = ContentProperty(obj.GetType());
			if (p == null)
				throw new XamlParseException(obj.GetType().Name + " has no content property.");
			object existing = p.CanRead ? p.GetValue(obj) : null;
			if (IsCollection(existing) && !(p.CanWrite && p.PropertyType.IsInstanceOfType(value) && !IsCollection(value)))
			{
				string text = value as string;
				if (text != null && existing is InlineCollection)
					value = new Run { Text = text };
				AddItem(existing, value, element);
			}
			else
				p.SetValue(obj, Coerce(value, p.PropertyType, element));
		}

		private static PropertyInfo ContentProperty(Type type)
		{
			ContentPropertyAttribute attribute = (ContentPropertyAttribute)type.GetCustomAttributes(typeof(ContentPropertyAttribute), true).FirstOrDefault();
			if (attribute != null)
				return FindProperty(type, attribute.Name);
			// Types without ContentPropertyAttribute fall back to the first of these names they
			// have; Silverlight goes by the attribute only, so such children are an error there.
			return DefaultContentProperties.Select(n => FindProperty(type, n)).FirstOrDefault(p => p != null);
		}

		private static bool IsCollection(object value)
		{
			return value is IList || value is IDictionary || value != null && !(value is string) && value.GetType().GetMethod("Add", new[] { typeof(object) }) != null;
		}

		private void AddItem(object collection, object item, XElement element)
		{
			IDictionary dictionary = collection as IDictionary;
			IList list = collection as IList;
			if (dictionary != null)
			{
				XAttribute key = element.Attribute(XName.Get("Key", X));
				if (key == null)
					throw new XamlParseException("Item of a dictionary needs x:Key: " + element.Name.LocalName);
				dictionary.Add(key.Value, item);
			}
			else if (list != null)
				list.Add(item);
			else
				collection.GetType().GetMethod("Add", new[] { typeof(object) }).Invoke(collection, new[] { item });
		}

		#endregion

		#region Members

		private void SetAttribute(object obj, XAttribute a, XElement e)
		{
			string member = a.Name.LocalName;
			int dot = member.IndexOf('.');
			if (dot > 0)
			{
				Type owner = ResolveType(XName.Get(member.Substring(0, dot), a.Name.Namespace == XNamespace.None ? e.GetDefaultNamespace().NamespaceName : a.Name.NamespaceName), e);
				string name = member.Substring(dot + 1);
				PropertyInfo own = owner.IsInstanceOfType(obj) ? FindProperty(obj.GetType(), name) : null;
				if (own != null)
					SetProperty(obj, own, a.Value, e);
				else
					SetAttached(obj, owner, name, ValueOf(a.Value, AttachedType(owner, name), e));
				return;
			}
			EventInfo ev = FindEvent(obj.GetType(), member);
			if (ev != null)
			{
				WireEvent(obj, ev, a.Value);
				return;
			}
			PropertyInfo p = FindProperty(obj.GetType(), member);
			if (p == null)
				throw new XamlParseException("Unknown member '" + member + "' on " + obj.GetType().Name + ".");
			SetProperty(obj, p, a.Value, e);
		}

		private void SetProperty(object obj, PropertyInfo p, string text, XElement e)
		{
			if (IsExtension(text) && ExtensionName(text) == "Binding")
			{
				Binding binding = ParseBinding(text, e);
				BindingWatcher w = new BindingWatcher(binding, obj, p, ContextElement(obj), names);
				watchers.Add(w);
				return;
			}
			p.SetValue(obj, ValueOf(text, p.PropertyType, e));
		}

		/// <summary>The element whose DataContext a binding on obj uses: obj, else the nearest element being loaded around it.</summary>
		private FrameworkElement ContextElement(object obj)
		{
			return obj as FrameworkElement ?? scope.OfType<FrameworkElement>().LastOrDefault();
		}

		private static Type AttachedType(Type owner, string name)
		{
			MethodInfo set = owner.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			if (set == null || set.GetParameters().Length != 2)
				throw new XamlParseException("Unknown attached property " + owner.Name + "." + name + ".");
			return set.GetParameters()[1].ParameterType;
		}

		private static void SetAttached(object obj, Type owner, string name, object value)
		{
			MethodInfo set = owner.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			set.Invoke(null, new[] { obj, value });
		}

		private void WireEvent(object obj, EventInfo ev, string handler)
		{
			if (eventTarget == null)
				throw new XamlParseException("Event '" + ev.Name + "' needs a code-behind class (XamlReader.Load does not wire events).");
			MethodInfo method = null;
			for (Type t = eventTarget.GetType(); t != null && method == null; t = t.BaseType)
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == handler);
			if (method == null)
				throw new XamlParseException("Handler '" + handler + "' not found on " + eventTarget.GetType().Name + ".");
			ev.GetAddMethod(true).Invoke(obj, new object[] { Delegate.CreateDelegate(ev.EventHandlerType, eventTarget, method) });
		}

		private void SetPropertyElement(object obj, XElement pe)
		{
			string member = pe.Name.LocalName;
			int dot = member.IndexOf('.');
			string name = member.Substring(dot + 1);
			PropertyInfo p = FindProperty(obj.GetType(), name);
			List<XElement> children = pe.Elements().ToList();
			if (p == null)
			{
				Type owner = ResolveType(XName.Get(member.Substring(0, dot), pe.Name.NamespaceName), pe);
				object value = children.Count > 0 ? Create(children[0], null) : ValueOf(pe.Value.Trim(), AttachedType(owner, name), pe);
				SetAttached(obj, owner, name, value);
				return;
			}
			if (children.Count == 0)
			{
				SetProperty(obj, p, pe.Value.Trim(), pe);
				return;
			}
			object existing = p.CanRead ? p.GetValue(obj) : null;
			if (existing is ResourceDictionary && !(children.Count == 1 && children[0].Name.LocalName == "ResourceDictionary"))
			{
				// Each resource is added as soon as it is made, so later resources can refer to earlier ones.
				scope.Add(existing);
				try
				{
					foreach (XElement c in children)
						AddItem(existing, Create(c, null), c);
				}
				finally
				{
					scope.RemoveAt(scope.Count - 1);
				}
				return;
			}
			List<object> values = children.Select(c => Create(c, null)).ToList();
			if (values.Count == 1 && p.CanWrite && p.PropertyType.IsInstanceOfType(values[0]) && !(IsCollection(existing) && !IsCollection(values[0])))
			{
				p.SetValue(obj, values[0]);
				return;
			}
			if (!IsCollection(existing))
				throw new XamlParseException("Property " + member + " takes one value.");
			for (int i = 0; i < values.Count; i++)
				AddItem(existing, values[i], children[i]);
		}

		private static PropertyInfo FindProperty(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (p != null && p.GetIndexParameters().Length == 0)
					return p;
			}
			return null;
		}

		private static EventInfo FindEvent(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				EventInfo ev = t.GetEvent(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (ev != null)
					return ev;
			}
			return null;
		}

		#endregion

		#region Markup extensions

		private static bool IsExtension(string text)
		{
			return text.StartsWith("{") && !text.StartsWith("{}") && text.EndsWith("}");
		}

		private static string ExtensionName(string text)
		{
			string body = text.Substring(1, text.Length - 2).Trim();
			int end = body.IndexOfAny(new[] { ' ', ',' });
			return end < 0 ? body : body.Substring(0, end);
		}

		/// <summary>The arguments of "{Name a, K=v, K2={Nested x}}": positional ones under the key "".</summary>
		private static List<KeyValuePair<string, string>> ExtensionArguments(string text)
		{
			string body = text.Substring(1, text.Length - 2).Trim();
			string name = ExtensionName(text);
			body = body.Substring(name.Length);
			List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i <= body.Length; i++)
			{
				char c = i < body.Length ? body[i] : ',';
				if (c == '\'')
					quoted = !quoted;
				else if (!quoted && c == '{')
					depth++;
				else if (!quoted && c == '}')
					depth--;
				else if (!quoted && depth == 0 && c == ',')
				{
					string part = body.Substring(start, i - start).Trim();
					start = i + 1;
					if (part.Length == 0)
						continue;
					int eq = part.IndexOf('=');
					int brace = part.IndexOf('{');
					if (eq > 0 && (brace < 0 || eq < brace))
						result.Add(new KeyValuePair<string, string>(part.Substring(0, eq).Trim(), part.Substring(eq + 1).Trim().Trim('\'')));
					else
						result.Add(new KeyValuePair<string, string>("", part.Trim('\'')));
				}
			}
			return result;
		}

		/// <summary>An attribute's value for a property of type <paramref name="type"/>: a markup extension's result or the converted text.</summary>
		private object ValueOf(string text, Type type, XElement e)
		{
			if (text.StartsWith("{}"))
				return ConvertText(text.Substring(2), type, e);
			if (!IsExtension(text))
				return ConvertText(text, type, e);
			string name = ExtensionName(text);
			List<KeyValuePair<string, string>> args = ExtensionArguments(text);
			// Only StaticResource and Binding are handled; other extensions Silverlight accepts,
			// such as {x:Null}, {TemplateBinding} and {RelativeSource ...}, throw a
			// XamlParseException here.
			switch (name)
			{
				case "StaticResource":
					return Coerce(FindResource(args.Select(a => a.Value).FirstOrDefault()), type, e);
				case "Binding":
					return ParseBinding(text, e);
				default:
					throw new XamlParseException("Unsupported markup extension " + text);
			}
		}

		private object FindResource(string key)
		{
			for (int i = scope.Count - 1; i >= 0; i--)
			{
				ResourceDictionary resources = scope[i] as ResourceDictionary;
				if (scope[i] is FrameworkElement)
					resources = ((FrameworkElement)scope[i]).Resources;
				else if (scope[i] is Application)
					resources = ((Application)scope[i]).Resources;
				if (resources != null && resources.Contains(key))
					return resources[key];
			}
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.Contains(key))
				return Application.Current.Resources[key];
			throw new XamlParseException("Cannot find a Resource with the Name/Key " + key);
		}

		private Binding ParseBinding(string text, XElement e)
		{
			Binding binding = new Binding();
			foreach (KeyValuePair<string, string> a in ExtensionArguments(text))
			{
				// Only the path is read, positional or as Path=; Mode, Converter, ElementName,
				// Source and the other settings Silverlight's {Binding} accepts throw a
				// XamlParseException here.
				switch (a.Key)
				{
					case "":
					case "Path":
						binding.Path = new PropertyPath(a.Value);
						break;
					default:
						throw new XamlParseException("Unsupported Binding setting " + a.Key);
				}
			}
			return binding;
		}

		#endregion

		#region Types and values

		private Type ResolveType(XName name, XElement context)
		{
			string ns = name.NamespaceName;
			string key = ns + "|" + name.LocalName + "|" + (localAssembly != null ? localAssembly.FullName : "");
			Type type;
			lock (typeCache)
			{
				if (typeCache.TryGetValue(key, out type))
					return type;
			}
			if (ns == Presentation)
			{
				Assembly standIn = typeof(Application).Assembly;
				// Only these five namespaces in the stub assembly are searched, so presentation
				// types elsewhere, such as Storyboard in System.Windows.Media.Animation or
				// BitmapImage in System.Windows.Media.Imaging, are unknown here though Silverlight
				// maps them to the same xmlns.
				type = PresentationNamespaces.Select(n => standIn.GetType(n + "." + name.LocalName)).FirstOrDefault(t => t != null);
			}
			else if (ns.StartsWith("clr-namespace:"))
			{
				// Everything after clr-namespace: is taken as the namespace, so a mapping with
				// ;assembly=Name, which Silverlight needs for other assemblies, yields a name no
				// type has and is reported unknown; a mapping without it searches every loaded
				// assembly, not only the local one as in Silverlight.
				string full = ns.Substring("clr-namespace:".Length).Trim() + "." + name.LocalName;
				List<Assembly> candidates = new List<Assembly>();
				if (localAssembly != null)
					candidates.Add(localAssembly);
				candidates.AddRange(AppDomain.CurrentDomain.GetAssemblies());
				type = candidates.Select(a => a.GetType(full)).FirstOrDefault(t => t != null);
			}
			if (type == null)
				throw new XamlParseException("Unknown XAML type " + name.LocalName + " (" + ns + ").");
			lock (typeCache)
				typeCache[key] = type;
			return type;
		}

		/// <summary>A value already made (resource, binding result) for a property of <paramref name="type"/>.</summary>
		internal static object Coerce(object value, Type type, XElement context)
		{
			if (value == null)
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			if (value is Uri && typeof(ImageSource).IsAssignableFrom(type))
				return new BitmapImage((Uri)value);
			if (type == typeof(string))
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (value is IConvertible && (target.IsPrimitive || target == typeof(decimal)))
				return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
			return ConvertText(Convert.ToString(value, CultureInfo.InvariantCulture), type, context);
		}

		private static double[] Numbers(string text)
		{
			return text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Number(s)).ToArray();
		}

		private static double Number(string s)
		{
			s = s.Trim();
			return s.Equals("Auto", StringComparison.OrdinalIgnoreCase) ? double.NaN : double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		private static Color ParseColor(string text)
		{
			if (text.StartsWith("#"))
			{
				string hex = text.Substring(1);
				if (hex.Length == 3 || hex.Length == 4)
					hex = string.Concat(hex.Select(c => new string(c, 2)));
				uint v = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				if (hex.Length == 6)
					v |= 0xFF000000;
				return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
			}
			// Only names that the Colors class has as static properties are known here;
			// Silverlight's XAML parser also knows the other standard colour names, such as
			// CornflowerBlue, which its Colors class lacks.
			PropertyInfo named = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(p => p.Name.Equals(text, StringComparison.OrdinalIgnoreCase));
			if (named == null)
				throw new XamlParseException("Unknown colour " + text);
			return (Color)named.GetValue(null);
		}

		/// <summary>Attribute text converted to <paramref name="type"/> the way Silverlight's type converters do.</summary>
		internal static object ConvertText(string text, Type type, XElement context)
		{
			try
			{
				return ConvertTextCore(text, type, context);
			}
			catch (XamlParseException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new XamlParseException("Cannot convert '" + text + "' to " + type.Name + ".", ex);
			}
		}

		private static object ConvertTextCore(string text, Type type, XElement context)
		{
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			if (t == typeof(string) || t == typeof(object))
				return text;
			if (t.IsEnum)
				return Enum.Parse(t, text.Trim(), true);
			if (t == typeof(bool))
				return bool.Parse(text.Trim());
			if (t == typeof(double) || t == typeof(float))
				return Convert.ChangeType(Number(text), t, CultureInfo.InvariantCulture);
			if (t.IsPrimitive || t == typeof(decimal))
				return Convert.ChangeType(text.Trim(), t, CultureInfo.InvariantCulture);
			double[] n;
			if (t == typeof(Thickness))
			{
				n = Numbers(text);
				return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
			}
			if (t == typeof(CornerRadius))
			{
				n = Numbers(text);
				return n.Length == 1 ? new CornerRadius(n[0]) : new CornerRadius(n[0], n[1], n[2], n[3]);
			}
			if (t == typeof(Rect))
			{
				n = Numbers(text);
				return new Rect(n[0], n[1], n[2], n[3]);
			}
			if (t == typeof(GridLength))
			{
				string s = text.Trim();
				if (s.Equals("Auto", StringComparison.OrdinalIgnoreCase))
					return GridLength.Auto;
				if (s.EndsWith("*"))
					return new GridLength(s.Length == 1 ? 1 : Number(s.Substring(0, s.Length - 1)), GridUnitType.Star);
				return new GridLength(Number(s));
			}
			if (t == typeof(Color))
				return ParseColor(text.Trim());
			if (typeof(Brush).IsAssignableFrom(t) && t.IsAssignableFrom(typeof(SolidColorBrush)))
				return new SolidColorBrush(ParseColor(text.Trim()));
			if (typeof(ImageSource).IsAssignableFrom(t) && t.IsAssignableFrom(typeof(BitmapImage)))
				return new BitmapImage(new Uri(text.Trim(), UriKind.RelativeOrAbsolute));
			if (typeof(Geometry).IsAssignableFrom(t) && t.IsAssignableFrom(typeof(PathGeometry)))
			{
				// Path markup keeps its text: ToString() gives it back (the app's converter parses it).
				PathGeometry g = new PathGeometry();
				// Unlike Silverlight, which parses the path mini-language into figures while
				// loading, this stub only stores the text.
				g.Markup = text;
				return g;
			}
			// Named values: a static property of the type or of its plural class (FontWeights, Cursors).
			Type plural = t.Assembly.GetType(t.FullName + "s");
			foreach (Type holder in new[] { t, plural })
			{
				PropertyInfo named = holder == null ? null : holder.GetProperties(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(p => p.Name.Equals(text.Trim(), StringComparison.OrdinalIgnoreCase) && t.IsAssignableFrom(p.PropertyType));
				if (named != null)
					return named.GetValue(null);
			}
			throw new XamlParseException("Cannot convert '" + text + "' to " + type.Name + ".");
		}

		#endregion
	}
}
