/*
 * Draws a pen or eraser picture over a WPF element as an adorner, chosen by an integer mode fixed
 * at construction. OnRender loads the matching bitmap from the resources. GetBitmapSource turns it
 * into a WPF BitmapSource through a GDI bitmap handle. The picture is then stretched over the
 * element's measured size.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Drawing;
using twoCanvas.Properties;

namespace twoCanvas
{
    class MyAdorner : Adorner
    {
        [DllImport("gdi32")]
        private static extern int DeleteObject(IntPtr o);

        /// <summary>
        /// Mode 1 is the eraser and 2 to 5 are the red, blue, green and white pens; any other value
        /// draws nothing.
        /// </summary>
        private int penMode;

        public MyAdorner(UIElement adornedElement, int mode)
            : base(adornedElement)
        {
            penMode = mode;
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawing)
        {
            // The rect starts at the adorner's origin and has the element's DesiredSize, so the
            // picture covers the measured area from the top-left corner.
            Rect adornedElementRect = new Rect(this.AdornedElement.DesiredSize);

            switch (penMode)
            {
                case 1:
                    using (Bitmap image = Properties.Resources.EraseRect) drawing.DrawImage(GetBitmapSource(image), adornedElementRect);
                    break;
                case 2:
                    using (Bitmap image = Properties.Resources.img_RedPen) drawing.DrawImage(GetBitmapSource(image), adornedElementRect);
                    break;
                case 3:
                    using (Bitmap image = Properties.Resources.img_BluePen) drawing.DrawImage(GetBitmapSource(image), adornedElementRect);
                    break;
                case 4:
                    using (Bitmap image = Properties.Resources.img_GreenPen) drawing.DrawImage(GetBitmapSource(image), adornedElementRect);
                    break;
                case 5:
                    using (Bitmap image = Properties.Resources.img_WhitePen) drawing.DrawImage(GetBitmapSource(image), adornedElementRect);
                    break;
            }
        }

        internal static BitmapSource GetBitmapSource(Bitmap myImage)
        {
            // GetHbitmap creates a new GDI object owned by the caller, and its handle must stay
            // valid until the conversion returns.
            IntPtr bmpPt = myImage.GetHbitmap();
            BitmapSource bitmapSource =
             System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                  bmpPt,
                  IntPtr.Zero,
                  Int32Rect.Empty,
                  BitmapSizeOptions.FromEmptyOptions());

            //release the GDI bitmap handle to avoid memory leaks
            DeleteObject(bmpPt);

            return bitmapSource;
        }
    }


}
