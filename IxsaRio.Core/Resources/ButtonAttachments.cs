/*
 * Declares attached properties that let any element carry button styling data: a path geometry,
 * separate brushes and images for the normal and pressed states, an image width and height, and an
 * arbitrary content object. Each property is paired with static Get and Set accessors, the pattern
 * WPF needs to set an attached property from XAML by name. The class only stores these values, so
 * any visual effect comes from styles or templates that bind to them.
 */
using System.Windows;
using System.Windows.Media;

namespace IxsaRio.Core.Resources
{
    public class ButtonAttachments 
    {
        /// <summary>
        /// No metadata is given, so an element that has no value of its own reads null.
        /// </summary>
        public static readonly DependencyProperty PathDataProperty =
            DependencyProperty.RegisterAttached("PathData", typeof(Geometry), typeof(ButtonAttachments));

        public static Geometry GetPathData(DependencyObject obj)
        {
            return (Geometry)obj.GetValue(PathDataProperty);
        }

        public static void SetPathData(DependencyObject obj, Geometry value)
        {
            obj.SetValue(PathDataProperty, value);
        }
        /// <summary>
        /// Defaults to an opaque black brush (RGB 0,0,0), and that single default instance is
        /// returned for every element that sets no value of its own.
        /// </summary>
        public static readonly DependencyProperty PressedPathColorProperty =
            DependencyProperty.RegisterAttached("PressedPathColor", typeof(Brush), typeof(ButtonAttachments), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(0, 0, 0))));

        public static Brush GetPressedPathColor(DependencyObject obj)
        {
            return (Brush)obj.GetValue(PressedPathColorProperty);
        }

        public static void SetPressedPathColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(PressedPathColorProperty, value);
        }
        /// <summary>
        /// Uses the same black default as the pressed brush, so both states look alike until at
        /// least one of them is set.
        /// </summary>
        public static readonly DependencyProperty NormalPathColorProperty =
           DependencyProperty.RegisterAttached("NormalPathColor", typeof(Brush), typeof(ButtonAttachments), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(0, 0, 0))));

        public static Brush GetNormalPathColor(DependencyObject obj)
        {
            return (Brush)obj.GetValue(NormalPathColorProperty);
        }

        public static void SetNormalPathColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(NormalPathColorProperty, value);
        }
        /// <summary>
        /// Both image properties default to null.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty =
                    DependencyProperty.RegisterAttached("NormalImage", typeof(ImageSource), typeof(ButtonAttachments), new PropertyMetadata(null));
        public static ImageSource GetNormalImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(NormalImageProperty);
        }

        public static void SetNormalImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(NormalImageProperty, value);
        }
        public static readonly DependencyProperty PressedImageProperty =
            DependencyProperty.RegisterAttached("PressedImage", typeof(ImageSource), typeof(ButtonAttachments), new PropertyMetadata(null));
        public static ImageSource GetPressedImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(PressedImageProperty);
        }

        public static void SetPressedImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(PressedImageProperty, value);
        }




        /// <summary>
        /// The property is typed as double, so the default must be the literal 0.0; an int 0 would
        /// make registration throw, because the default's type must match the property type.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.RegisterAttached("ImageWidth", typeof(double), typeof(ButtonAttachments), new PropertyMetadata(0.0));

        public static void SetImageWidth(DependencyObject element, double value)
        {
            element.SetValue(ImageWidthProperty, value);
        }
        public static double GetImageWidth(DependencyObject element)
        {
            return (double)element.GetValue(ImageWidthProperty);
        }



        /// <summary>
        /// Uses the same 0.0 default as ImageWidth.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty =
           DependencyProperty.RegisterAttached("ImageHeight", typeof(double), typeof(ButtonAttachments), new PropertyMetadata(0.0));



        public static void SetImageHeight(DependencyObject element, double value)
        {
            element.SetValue(ImageHeightProperty, value);
        }
        public static double GetImageHeight(DependencyObject element)
        {
            return (double)element.GetValue(ImageHeightProperty);
        }



        /// <summary>
        /// Typed as object, so it accepts anything from a string to a visual element, with null as
        /// the default.
        /// </summary>
        public static readonly DependencyProperty WindowsContentProperty =
                  DependencyProperty.RegisterAttached(
                      "WindowsContent", typeof(object), typeof(ButtonAttachments),
                      new FrameworkPropertyMetadata(null));

        public static object GetWindowsContent(DependencyObject obj)
        {
            return obj.GetValue(WindowsContentProperty);
        }

        public static void SetWindowsContent(DependencyObject obj, object value)
        {
            obj.SetValue(WindowsContentProperty, value);
        }

    }
}
