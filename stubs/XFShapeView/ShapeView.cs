// Stand-in for the XFShapeView package, written for this project: a ContentView that holds the
// shape's type and colours; the phone's renderer, which drew the shape, is not rebuilt.
using Xamarin.Forms;

namespace XFShapeView
{
    public enum ShapeType
    {
        Circle,
        Star
    }

    public class ShapeView : ContentView
    {
        public static readonly BindableProperty ShapeTypeProperty =
            BindableProperty.Create("ShapeType", typeof(ShapeType), typeof(ShapeView), ShapeType.Circle);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create("Color", typeof(Color), typeof(ShapeView), Color.Default);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(ShapeView), Color.Default);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create("BorderWidth", typeof(float), typeof(ShapeView), 0f);

        public ShapeType ShapeType { get { return (ShapeType)GetValue(ShapeTypeProperty); } set { SetValue(ShapeTypeProperty, value); } }

        public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }

        public Color BorderColor { get { return (Color)GetValue(BorderColorProperty); } set { SetValue(BorderColorProperty, value); } }

        public float BorderWidth { get { return (float)GetValue(BorderWidthProperty); } set { SetValue(BorderWidthProperty, value); } }
    }
}
