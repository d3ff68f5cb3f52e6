/*
 * Contract for a minimap that places string-keyed FrameworkElement markers at Points, shows an
 * image and binds to an IMap; Dispose is a plain member, not IDisposable.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Cyvavio.MapEngine
{
   public interface IMiniMap
   {
	   void AddMarker(FrameworkElement marker, string key, Point position );
	   void RemoveAllMarkers();
	   void RemoveMarker(string key);
		void MoveMarker(string key,Point position);

		ImageSource Image{ get;set;}
		void SetMap(IMap map);
		void Dispose();
		double Width{ get;set;}
		double Height{ get;set;}
   }
}
