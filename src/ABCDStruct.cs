/*
 * Holds four unsigned 32-bit integers, A, B, C and D, together as one value type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cyvavio
{
   internal struct ABCDStruct
   {
      public uint A;
      public uint B;
      public uint C;
      public uint D;
   }
}
