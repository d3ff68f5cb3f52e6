/*
 * Selects the kind of tile source; None is 0 and therefore the default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cyvavio.MapEngine
{
	public enum TilesLoadingMethod
	{
		None, Uri, Stream, Source
	}
}
