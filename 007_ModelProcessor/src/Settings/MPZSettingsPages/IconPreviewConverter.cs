/*
 * Converts a MainViewModel and an icon name, supplied by a multi-binding, into a frozen WPF image
 * of that icon. The converter parameter "small" or "large" picks the icon file itself or its
 * "_large.png" variant. The icon is looked up through IconRootFolder, and its relative path is
 * resolved by the view model. The file's bytes are decoded with System.Drawing, and the locked
 * pixel buffer is copied into a BitmapSource. Results are cached by resolved path, and every
 * failed check or exception yields DependencyProperty.UnsetValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ModelProcessor.ViewModels;

namespace ModelProcessor.Settings.MPZSettingsPages;

internal class IconPreviewConverter : IMultiValueConverter
{
  /// <summary>
  /// Keyed by the resolved file path. Entries are added and never removed here, so each file is
  /// decoded at most once per converter instance.
  /// </summary>
  private readonly Dictionary<string, ImageSource> cache = new();

  public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
  {
    try
    {
      // The binding must supply exactly two values, in this order: the view model, then the icon
      // name.
      if (values is not { Length: 2 })
        return DependencyProperty.UnsetValue;

      if (values[0] is not MainViewModel mainViewModel)
        return DependencyProperty.UnsetValue;

      if (values[1] is not string guiName)
        return DependencyProperty.UnsetValue;

      if (mainViewModel.IconRootFolder == null || mainViewModel.IconRootFolder.GetIconFromName(guiName) == null)
        return DependencyProperty.UnsetValue;

      string? iconPath;
      // Any parameter other than the strings "small" or "large", including null, falls through to
      // the else branch and gets UnsetValue.
      if (parameter is string { } p && p == "small")
      {
        iconPath = mainViewModel.IconRootFolder.GetIconFromName(guiName)?.RelativePath;
        if (iconPath != null) iconPath = mainViewModel.ResolveRelativePath(iconPath);
      }
      else if (parameter is string { } p2 && p2 == "large")
      {
        // Builds the large variant's name by text replacement. For example, "icons/save.png"
        // becomes "icons/save_large.png". Every ".png" in the path is replaced, not only the
        // extension.
        iconPath = mainViewModel.IconRootFolder.GetIconFromName(guiName)?.RelativePath.Replace(".png", "_large.png");
        if (iconPath != null) iconPath = mainViewModel.ResolveRelativePath(iconPath);
      }
      else
      {
        return DependencyProperty.UnsetValue;
      }

      if (iconPath == null)
        return DependencyProperty.UnsetValue;

      // The lookup happens after path resolution, so the small and large variants of one icon are
      // cached as separate entries.
      if (cache.TryGetValue(iconPath, out ImageSource? cachedSource))
        return cachedSource;

      using MemoryStream ms = new MemoryStream(File.ReadAllBytes(iconPath));
      using System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(ms);
      // Locks the bitmap in its own pixel format, so the bytes at Scan0 keep the native layout
      // that pixelType describes below.
      System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);
      int width = bitmapData.Width;
      int height = bitmapData.Height;
      double dpiX = bitmap.HorizontalResolution;
      double dpiY = bitmap.VerticalResolution;
      // Maps the GDI+ format to a WPF format. Values not listed throw, and the catch turns that
      // into UnsetValue.
      PixelFormat pixelType = bitmap.PixelFormat switch
      {
        System.Drawing.Imaging.PixelFormat.Indexed => PixelFormats.Bgr101010,
        System.Drawing.Imaging.PixelFormat.Gdi => PixelFormats.Default,
        System.Drawing.Imaging.PixelFormat.Alpha => PixelFormats.Default,
        System.Drawing.Imaging.PixelFormat.PAlpha => PixelFormats.Default,
        System.Drawing.Imaging.PixelFormat.Extended => PixelFormats.Default,
        System.Drawing.Imaging.PixelFormat.Canonical => PixelFormats.Default,
        System.Drawing.Imaging.PixelFormat.Undefined => PixelFormats.Default,
        System.Drawing.Imaging.PixelFormat.Format1bppIndexed => PixelFormats.Indexed1,
        System.Drawing.Imaging.PixelFormat.Format4bppIndexed => PixelFormats.Indexed4,
        System.Drawing.Imaging.PixelFormat.Format8bppIndexed => PixelFormats.Indexed8,
        System.Drawing.Imaging.PixelFormat.Format16bppGrayScale => PixelFormats.Gray16,
        System.Drawing.Imaging.PixelFormat.Format16bppRgb555 => PixelFormats.Bgr555,
        System.Drawing.Imaging.PixelFormat.Format16bppRgb565 => PixelFormats.Bgr565,
        System.Drawing.Imaging.PixelFormat.Format16bppArgb1555 => PixelFormats.Default,
        System.Drawing.Imaging.PixelFormat.Format24bppRgb => PixelFormats.Bgr24,
        System.Drawing.Imaging.PixelFormat.Format32bppRgb => PixelFormats.Bgr32,
        System.Drawing.Imaging.PixelFormat.Format32bppArgb => PixelFormats.Bgra32,
        System.Drawing.Imaging.PixelFormat.Format32bppPArgb => PixelFormats.Pbgra32,
        System.Drawing.Imaging.PixelFormat.Format48bppRgb => PixelFormats.Rgb48,
        System.Drawing.Imaging.PixelFormat.Format64bppArgb => PixelFormats.Rgba64,
        System.Drawing.Imaging.PixelFormat.Format64bppPArgb => PixelFormats.Prgba64,
        System.Drawing.Imaging.PixelFormat.Max => PixelFormats.Default,
        _ => throw new ArgumentOutOfRangeException()
      };
      // A palette is built only when the format carries the Indexed flag. Each GDI+ colour is
      // copied channel by channel into a WPF Color.
      BitmapPalette? palette = (bitmap.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0 ? new BitmapPalette(Array.ConvertAll(bitmap.Palette.Entries, c => Color.FromArgb(c.A, c.R, c.G, c.B))) : null;
      // Buffer size is stride times height. For example, a 32x32 Bgra32 image has a stride of 128,
      // giving 4096 bytes. This runs before UnlockBits because Scan0 is valid only while the bits
      // are locked.
      BitmapSource bitmapSource = BitmapSource.Create(width, height, dpiX, dpiY, pixelType, palette, bitmapData.Scan0, bitmapData.Stride * bitmapData.Height, bitmapData.Stride);

      bitmap.UnlockBits(bitmapData);

      // Freezing makes the image read-only. That lets the one cached instance be handed to any
      // number of bindings.
      bitmapSource.Freeze();

      cache[iconPath] = bitmapSource;

      return bitmapSource;
    }
    catch
    {
      // A missing file, a decode error or an unmapped format all end here, so the binding sees
      // UnsetValue instead of an exception.
      return DependencyProperty.UnsetValue;
    }
  }

  /// <summary>
  /// The conversion is one-way, and there is no path from an image back to a view model and name.
  /// </summary>
  public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
  {
    throw new NotSupportedException();
  }
}
