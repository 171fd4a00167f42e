// Stand-in for the Xamarin.Forms.DataGrid package, written for this project:
// the row background colours, used in turn (row i gets palette[i % Count]).
using System.Collections.Generic;

namespace Xamarin.Forms.DataGrid
{
    public class PaletteCollection : List<Color>
    {
    }
}
