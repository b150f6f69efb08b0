/*
 * Builds a WPF image of the system warning icon once per instance. It stores that image in
 * WarningIcon for the control's template to show next to its content.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ModelProcessorControls.Controls {
    public class InlineWarning : ContentControl
    {
		static InlineWarning()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(InlineWarning), new FrameworkPropertyMetadata(typeof(InlineWarning)));
		}
			
		/// <summary>
		/// The icon handle is converted to a GDI+ Bitmap, and from there to a GDI HBITMAP. A
		/// BitmapSource is then built from that HBITMAP, since WPF cannot use the icon handle
		/// directly.
		/// </summary>
		public InlineWarning()
		{
			IntPtr ptr = System.Drawing.SystemIcons.Warning.Handle;
			var bitmap = System.Drawing.Bitmap.FromHicon(ptr);
			// GetHbitmap allocates a new GDI object on each call. The caller owns it and must
			// release it.
			IntPtr bitmapHandle = bitmap.GetHbitmap();
			try {
				// Int32Rect.Empty selects the whole bitmap rather than a sub-rectangle.
				this.WarningIcon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(bitmapHandle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
			} finally {
				// Running in finally releases the HBITMAP even if building the BitmapSource
				// throws.
				DeleteObject(bitmapHandle);
			}
		}
		[DllImport("gdi32.dll")] private static extern bool DeleteObject(IntPtr hObject);
			
		public ImageSource WarningIcon {
			get { return (ImageSource)GetValue(WarningIconProperty); }
			set { SetValue(WarningIconProperty, value); }
		}
		public static readonly DependencyProperty WarningIconProperty =
			DependencyProperty.Register(nameof(WarningIcon), typeof(ImageSource), typeof(InlineWarning), new PropertyMetadata(null));
	}
}
