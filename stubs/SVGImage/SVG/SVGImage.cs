// Stand-in for SVGImage's SVGImage control (the library is not served by NuGet here): the tree only
// creates empty images, which show nothing.
using System.Windows.Controls;

namespace SVGImage.SVG;

public class SVGImage : Control {
}
