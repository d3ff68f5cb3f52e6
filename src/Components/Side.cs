/*
 * A flags enum with one bit per side, so All equals 15.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Cyvavio.Components
{
	[Flags]
	public enum Side
	{
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		All = 1 | 2 | 4 | 8
	}
}
