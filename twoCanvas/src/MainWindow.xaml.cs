/*
 * Runs a full-screen WPF blackboard with two ink pads, ink1_Draw and ink2_Draw, each with its own
 * strip of colour, width and erase buttons. The tool handlers are also called with null arguments
 * by CheckArea1, CheckArea2 and CheckArea3, which test a screen point against square hit areas
 * that GetinitialObjectPos builds once on Window_Loaded from each button's screen position. The
 * image and save actions first send message 32785 to the window titled spName, then open their
 * dialog from a one-shot 500 ms timer, and send 32786 once it closes. Strokes are built from point
 * lists by bufferStroke, which follows the pad's current pen, and ePBuffer_Draw / eP2Buffer_Draw
 * replace the segments drawn during a touch with one finished stroke. Window_Loaded must run
 * before any pad-2 tool handler, because it sets adornerlayer2 and the hit squares.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Ink;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Windows.Forms;

namespace twoCanvas
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        // WM_COPYDATA carries the touch packets from the companion window titled spName.
        const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT in field order with sequential layout, so a pointer
        /// received with WM_COPYDATA can be marshalled into it: dwData is a pointer-sized value,
        /// cbData the byte count and lpData the address of those bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// With lpClassName null the window is matched by title only; IntPtr.Zero means no such
        /// window, and every caller checks for it before sending.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// A synchronous send: the call returns only after the target window has handled the
        /// message. Every caller here passes 0 for both wParam and lParam.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        // True creates and shows frmCheck, which lists every touch point taken.
        bool DebugMode = false;
        /// <summary>
        /// Created and shown only when DebugMode is true; otherwise it stays null.
        /// </summary>
        FrmPointsCheck frmCheck;
        /// <summary>
        /// The exact window title the companion window is looked up by before each message; if no
        /// window has this title, the messages are skipped.
        /// </summary>
        string spName = "TouchSender";
        /// <summary>
        /// Path of the user's Documents folder, read once when the window is built.
        /// </summary>
        string Docfile = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        /// <summary>
        /// Side length, in screen pixels, of each square hit area. Every square starts at its
        /// button's top-left corner and runs 50 pixels right and down, whatever the button's real
        /// size.
        /// </summary>
        int Objectoffset = 50;
        int Pencounter = 5;
        int arrayPointDistance = 30;
        int EraserCounterLimit = 3;
        /// <summary>
        /// The thin pen width. The wide pens are 3 and 6 times this (9 and 18), and bufferStroke
        /// identifies the thin pen by comparing da.Height with this exact value.
        /// </summary>
        double MinPenWidth = 3;
        double twoPointsDistance = 50;

        /// <summary>
        /// True while both pads are shown. btn_inkChange_Click flips it, and while it is false
        /// ink2_Strokes_StrokesChanged moves pad 2's strokes onto pad 1.
        /// </summary>
        bool isInkTwo = true;
        /// <summary>
        /// WidePen2Mode and WidePen2Mode2 are true while pad 1 or pad 2 has the Wide2 pen;
        /// bufferStroke reads them to choose the round tip.
        /// </summary>
        bool VirtualDraw, VirtualDraw2, onePoint, WidePen2Mode, WidePen2Mode2;
        /// <summary>
        /// DrawAreaHight and ControlHight hold the heights of pad 1 and of its control strip,
        /// truncated to whole units when GetinitialObjectPos runs.
        /// </summary>
        int dataCount, DrawAreaHight, ControlHight;
        /// <summary>
        /// Pad 2's tool number, the same number that is passed to MyAdorner: 1 erase, 2 red, 3
        /// blue, 4 green, 5 white. penModeBuffer2 only ever receives the colour numbers.
        /// </summary>
        int penModeNow2, penModeBuffer2;

        /// <summary>
        /// Top-left corners of the buttons in screen coordinates, taken once by
        /// GetinitialObjectPos. Later window moves or layout changes do not reach them.
        /// </summary>
        System.Windows.Point OneRedLeftToppos, OneBlueLeftToppos, OneGreenLeftToppos, OneWhiteLeftToppos,
            OneThinPenLeftToppos, OneWidePenLeftToppos, OneWide2PenLeftToppos, OneEraseLeftToppos,
            OneEraseAllLeftToppos, OneExitLeftToppos, OneLoadIMGLeftToppos, OneLoadIMG2LeftToppos,
            TwoRedLeftToppos, TwoBlueLeftToppos, TwoGreenLeftToppos, TwoWhiteLeftToppos,
            TwoThinPenLeftToppos, TwoWidePenLeftToppos, TwoWide2PenLeftToppos, TwoEraseLeftToppos,
            TwoEraseAllLeftToppos, TwoSaveTwoLeftToppos, DualFunctionChangeLeftToppos;

        /// <summary>
        /// Square hit areas built from those corners. path1 to path12 are pad 1's strip and the
        /// shared buttons (red, blue, green, erase, erase all, exit, image, white, thin, wide,
        /// wide2, image 2). path21 to path33 are pad 2's strip, save and the pad toggle.
        /// </summary>
        System.Drawing.Drawing2D.GraphicsPath path1 = new System.Drawing.Drawing2D.GraphicsPath(), path2 = new System.Drawing.Drawing2D.GraphicsPath(),
            path3 = new System.Drawing.Drawing2D.GraphicsPath(), path4 = new System.Drawing.Drawing2D.GraphicsPath(),
            path5 = new System.Drawing.Drawing2D.GraphicsPath(), path6 = new System.Drawing.Drawing2D.GraphicsPath(),
            path7 = new System.Drawing.Drawing2D.GraphicsPath(), path8 = new System.Drawing.Drawing2D.GraphicsPath(),
            path9 = new System.Drawing.Drawing2D.GraphicsPath(), path10 = new System.Drawing.Drawing2D.GraphicsPath(),
            path11 = new System.Drawing.Drawing2D.GraphicsPath(), path12 = new System.Drawing.Drawing2D.GraphicsPath(),
            path21 = new System.Drawing.Drawing2D.GraphicsPath(), path22 = new System.Drawing.Drawing2D.GraphicsPath(),
            path23 = new System.Drawing.Drawing2D.GraphicsPath(), path24 = new System.Drawing.Drawing2D.GraphicsPath(),
            path25 = new System.Drawing.Drawing2D.GraphicsPath(), path28 = new System.Drawing.Drawing2D.GraphicsPath(),
            path29 = new System.Drawing.Drawing2D.GraphicsPath(), path30 = new System.Drawing.Drawing2D.GraphicsPath(),
            path31 = new System.Drawing.Drawing2D.GraphicsPath(), path32 = new System.Drawing.Drawing2D.GraphicsPath(),
            path33 = new System.Drawing.Drawing2D.GraphicsPath();

        // Live points of the stroke in progress (ePoint) and all points of that stroke (ePointBuffer), per pad.
        List<System.Windows.Point> ePoint = new List<System.Windows.Point>(), ePoint2 = new List<System.Windows.Point>(),
            ePointBuffer = new List<System.Windows.Point>(), ePoint2Buffer = new List<System.Windows.Point>(),
            ePointEraser = new List<System.Windows.Point>(), ePointEraser2 = new List<System.Windows.Point>();
        /// <summary>
        /// The last point of ePoint / ePoint2, as recorded by save_ePoint_lastPoint /
        /// save_ePoint2_lastPoint; an empty list leaves the previous value.
        /// </summary>
        System.Windows.Point ePoint_lastPoint, ePoint2_lastPoint;
        StylusPointCollection newPointCollection;
        /// <summary>
        /// Segment strokes drawn on a pad during a touch. removeSegments takes them off the canvas
        /// and empties the collection when the buffered stroke is finished.
        /// </summary>
        StrokeCollection src_eP_Buffer = new StrokeCollection(), src_eP2_Buffer = new StrokeCollection();

        /// <summary>
        /// Each pad's pen. The handlers change it in place and assign it as the canvas's
        /// DefaultDrawingAttributes, and bufferStroke copies colour, width and height from it.
        /// </summary>
        DrawingAttributes da1 = new DrawingAttributes(), da2 = new DrawingAttributes();
        /// <summary>
        /// Pad 2's tool-image adorner on img_Ink2 and the layer it sits in. The layer is fetched on
        /// Window_Loaded, and every pad-2 tool handler calls Add on it, so none of them may run
        /// before that.
        /// </summary>
        MyAdorner adorner2;
        AdornerLayer adornerlayer2;

        /// <summary>
        /// One-shot timers that delay the image and save dialogs by 500 ms. Each touch hit makes a
        /// new timer, which stops itself in its first tick.
        /// </summary>
        System.Windows.Forms.Timer backgroundTimer, saveTimer, background2Timer;

        public MainWindow()
        {
            // InitializeComponent must come first, because it builds the named controls that the
            // rest of the window uses.
            InitializeComponent();
            // With false, the window is placed on the primary screen's working area and maximized.
            MoveToNonPrimaryScreen(false);
            if (DebugMode)
            {
                frmCheck = new FrmPointsCheck();
                frmCheck.Show();
            }
        }

        // ERASE
        private void ink2Erase_Click(object sender, RoutedEventArgs e)
        {
            // EditingModeInverted lets the inverted end of a stylus erase as well. The eraser is a
            // 10 by 10 ellipse that removes only the ink it passes over.
            ink2_Draw.EditingModeInverted = InkCanvasEditingMode.EraseByPoint;
            ink2_Draw.EraserShape = new EllipseStylusShape(10, 10);
            ink2_Draw.EditingMode = InkCanvasEditingMode.EraseByPoint;
            img_Ink2.Source = GetBitmapSource(twoCanvas.Properties.Resources.EraseRect);
            img_Ink2.Visibility = Visibility.Visible;
            // adornerlayer2.Add would throw on null, so this handler needs Window_Loaded to have
            // run. The old adorner is removed first, so only one tool image adorner stays on
            // img_Ink2.
            if (adornerlayer2 != null) { adornerlayer2.Remove(adorner2); }
            adorner2 = new MyAdorner(img_Ink2, 1);
            adornerlayer2.Add(adorner2);
            // Unlike the colour buttons, the eraser does not update penModeBuffer2, so it keeps
            // the last colour number (2 to 5).
            penModeNow2 = 1;
            btn_PenEffectShow2(ink2Erase);
        }

        //--- ALL Erase 
        private void ink2EraseAll_Click(object sender, RoutedEventArgs e)
        {
            // Clearing raises StrokesChanged. Segment strokes removed here are later skipped by
            // removeSegments, which allows for strokes that are already gone.
            ink2_Draw.Strokes.Clear();
        }

        // ------ RED color Change
        private void ink2ColorRed_Click(object sender, RoutedEventArgs e)
        {
            // da2 is changed in place. Reassigning it as DefaultDrawingAttributes and switching to
            // Ink mode also ends an eraser mode.
            da2.Color = System.Windows.Media.Color.FromRgb(255, 0, 0);
            da2.FitToCurve = true;
            ink2_Draw.EditingMode = System.Windows.Controls.InkCanvasEditingMode.Ink;
            ink2_Draw.DefaultDrawingAttributes = da2;

            // The number passed to MyAdorner matches penModeNow2 (2 for red). The blue, green and
            // white handlers follow the same steps with 3, 4 and 5.
            img_Ink2.Source = GetBitmapSource(twoCanvas.Properties.Resources.img_RedPen);
            img_Ink2.Visibility = Visibility.Visible;
            if (adornerlayer2 != null) { adornerlayer2.Remove(adorner2); }
            adorner2 = new MyAdorner(img_Ink2, 2);
            adornerlayer2.Add(adorner2);
            penModeNow2 = 2;
            penModeBuffer2 = penModeNow2;
            btn_PenEffectShow2(ink2ColorRed);
        }

        // BLUE  Color Change  -------------------------
        private void ink2ColorBlue_Click(object sender, RoutedEventArgs e)
        {
            da2.Color = System.Windows.Media.Color.FromRgb(0, 0, 255);
            da2.FitToCurve = true;
            ink2_Draw.EditingMode = System.Windows.Controls.InkCanvasEditingMode.Ink;
            ink2_Draw.DefaultDrawingAttributes = da2;

            img_Ink2.Source = GetBitmapSource(twoCanvas.Properties.Resources.img_BluePen);
            img_Ink2.Visibility = Visibility.Visible;
            if (adornerlayer2 != null) { adornerlayer2.Remove(adorner2); }
            adorner2 = new MyAdorner(img_Ink2, 3);
            adornerlayer2.Add(adorner2);
            penModeNow2 = 3;
            penModeBuffer2 = penModeNow2;
            btn_PenEffectShow2(ink2ColorBlue);
        }

        // GREEN  Color Change  -------------------------
        private void ink2ColorGreen_Click(object sender, RoutedEventArgs e)
        {
            da2.Color = System.Windows.Media.Color.FromRgb(0, 255, 0);
            da2.FitToCurve = true;
            ink2_Draw.EditingMode = System.Windows.Controls.InkCanvasEditingMode.Ink;
            ink2_Draw.DefaultDrawingAttributes = da2;

            img_Ink2.Source = GetBitmapSource(twoCanvas.Properties.Resources.img_GreenPen);
            img_Ink2.Visibility = Visibility.Visible;
            if (adornerlayer2 != null) { adornerlayer2.Remove(adorner2); }
            adorner2 = new MyAdorner(img_Ink2, 4);
            adornerlayer2.Add(adorner2);
            penModeNow2 = 4;
            penModeBuffer2 = penModeNow2;
            btn_PenEffectShow2(ink2ColorGreen);
        }

        /// <summary>
        /// Moves the window onto one screen's working area and maximizes it. With SecondWinflag
        /// true it takes the first non-primary screen in Screen.AllScreens order, and on a
        /// single-screen system it changes nothing. With false, the first loop pass always uses the
        /// primary screen and then breaks, whichever screen is listed first.
        /// </summary>
        private void MoveToNonPrimaryScreen(bool SecondWinflag)
        {

            foreach (System.Windows.Forms.Screen s in System.Windows.Forms.Screen.AllScreens)
            {

                if (SecondWinflag == true)
                {
                    if (s.Primary == false)
                    {
                        Left = s.WorkingArea.X;
                        Top = s.WorkingArea.Y;
                        Width = s.WorkingArea.Width;
                        Height = s.WorkingArea.Height;
                        this.WindowState = System.Windows.WindowState.Maximized;
                        break;
                    }
                }
                else
                {
                    Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left;
                    Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top;
                    Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                    Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                    this.WindowState = System.Windows.WindowState.Maximized;
                    break;
                }
            }
        }

        // Window_Loaded  ---------------------------------

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // This must run here and not in the constructor: PointToScreen needs the controls to
            // be connected to a presentation source, and ActualHeight is only set after layout.
            GetinitialObjectPos();
            adornerlayer2 = AdornerLayer.GetAdornerLayer(img_Ink2);
            // Pad 2's buttons remove the adorner before they add theirs, so it starts with one
            // that draws nothing.
            adorner2 = new MyAdorner(img_Ink2, 0);
            adornerlayer2.Add(adorner2);

            ink1_Draw.Background = System.Windows.Media.Brushes.DarkGreen;
            ink2_Draw.Background = System.Windows.Media.Brushes.DarkGreen;
            // Notifies the companion window with message 32786, if that window exists; the same
            // message follows every dialog that a timer opens.
            IntPtr winPtr = FindWindow(null, spName);
            if (winPtr != System.IntPtr.Zero)
            {
                SendMessage(winPtr, 32786, 0, 0);
            }

            // Both pads start with the thin pen, 3 wide. The colour stays at the DrawingAttributes
            // default until a colour button is used.
            ink1ThinPen_Click(null, null);
            ink2ThinPen_Click(null, null);

            // Hooks HwndSourceHook into this window's message loop. The native handle exists by
            // now, because Loaded comes after the native window is created.
            var hwndSource = System.Windows.Interop.HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle);
            hwndSource.AddHook(HwndSourceHook);
            this.Activate();
            // The handlers are attached to the StrokeCollection objects the canvases hold now.
            // Assigning a new collection to a canvas's Strokes later would leave them attached to
            // the old one.
            ink1_Draw.Strokes.StrokesChanged += ink1_Strokes_StrokesChanged;
            ink2_Draw.Strokes.StrokesChanged += ink2_Strokes_StrokesChanged;
            ink1_Draw.SelectionChanged += ink1_Draw_SelectionChanged;

            // The application property PicMode chooses the start layout. "001" switches to one
            // pad, hides the toggle and returns; "002" keeps two pads and hides the toggle; null
            // or any other value keeps two pads with the toggle visible.
            if (System.Windows.Application.Current.Properties["PicMode"] != null)
            {
                string picmode = System.Windows.Application.Current.Properties["PicMode"].ToString();
                if (picmode == "001") 
                {
                    btn_inkChange_Click(null, null);
                    btn_inkChange.Visibility = Visibility.Collapsed;
                    setInitialBackGround();
                    return;
                }
                else if (picmode == "002")
                {
                    btn_inkChange.Visibility = Visibility.Collapsed;
                    setTwoInitialBackGround();
                }
            }
        }

        private void ink1_Draw_SelectionChanged(object sender, EventArgs e)
        {
            // Anything selected on pad 1 is deleted at once, so selecting works as deleting.
            // Removing the strokes raises pad 1's StrokesChanged, whose handler does nothing.
            StrokeCollection selectedStrokes = ink1_Draw.GetSelectedStrokes();
            ink1_Draw.Strokes.Remove(selectedStrokes);
        }

        private void ink1_Strokes_StrokesChanged(object sender, StrokeCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 描画した時に、描画し直すイベント
        /// </summary>
        private void ink2_Strokes_StrokesChanged(object sender, StrokeCollectionChangedEventArgs e)
        {
            try
            {
                // In one-pad mode, every change to pad 2's strokes moves its whole collection onto
                // pad 1, with coordinates unchanged, and then empties pad 2. In two-pad mode
                // nothing happens.
                if (!isInkTwo)
                {
                    ink1_Draw.Strokes.Add(ink2_Draw.Strokes);
                    ink2_Draw.Strokes.Clear();
                }
            }
            catch (Exception e1)
            {
                // Any exception from the move is shown in a message box with its full text and
                // stack trace, and the handler then returns normally.
                System.Windows.MessageBox.Show(e1.ToString());
            }
        }

        /// <summary>
        /// Builds the hit squares once from the buttons' current screen positions. Each square is a
        /// polygon through (x, y), (x+50, y), (x+50, y+50) and (x, y+50). For a button at screen
        /// (100.7, 20.2) the int casts give the square from (100, 20) to (150, 70). A second call
        /// would add another square to each path, because AddPolygon appends.
        /// </summary>
        public void GetinitialObjectPos() 
        {
            // One four-corner array is reused for every button. AddPolygon copies the points into
            // the path, so overwriting them for the next button leaves the earlier paths as they
            // were.
            System.Drawing.Point[] tPoint = new System.Drawing.Point[4];
            DrawAreaHight = (int)ink1_Draw.ActualHeight;
            ControlHight = (int)ink1Wrap.ActualHeight;
            // PointToScreen of (0, 0) gives the button's top-left corner in screen pixels, so the
            // points passed to CheckArea1 and CheckArea2 must be screen pixels as well.
            OneRedLeftToppos = ink1ColorRed.PointToScreen(new System.Windows.Point(0, 0));
            OneBlueLeftToppos = ink1ColorBlue.PointToScreen(new System.Windows.Point(0, 0));
            OneGreenLeftToppos = ink1ColorGreen.PointToScreen(new System.Windows.Point(0, 0));
            OneWhiteLeftToppos = ink1ColorWhite.PointToScreen(new System.Windows.Point(0, 0));

            OneThinPenLeftToppos = ink1ThinPen.PointToScreen(new System.Windows.Point(0, 0));
            OneWidePenLeftToppos = ink1WidePen.PointToScreen(new System.Windows.Point(0, 0));
            OneWide2PenLeftToppos = ink1Wide2Pen.PointToScreen(new System.Windows.Point(0, 0));


            OneEraseLeftToppos = ink1Erase.PointToScreen(new System.Windows.Point(0, 0));
            OneEraseAllLeftToppos = ink1EraseAll.PointToScreen(new System.Windows.Point(0, 0));
            OneExitLeftToppos = ink1Exit.PointToScreen(new System.Windows.Point(0, 0));
            OneLoadIMGLeftToppos = btn_ImgBackgroung.PointToScreen(new System.Windows.Point(0, 0));
            OneLoadIMG2LeftToppos = btn_ImgBackgroung2.PointToScreen(new System.Windows.Point(0, 0));
 
            TwoSaveTwoLeftToppos = btn_allInkSave.PointToScreen(new System.Windows.Point(0, 0));
            DualFunctionChangeLeftToppos = btn_inkChange.PointToScreen(new System.Windows.Point(0, 0));


            TwoRedLeftToppos = ink2ColorRed.PointToScreen(new System.Windows.Point(0, 0));
            TwoBlueLeftToppos = ink2ColorBlue.PointToScreen(new System.Windows.Point(0, 0));
            TwoGreenLeftToppos = ink2ColorGreen.PointToScreen(new System.Windows.Point(0, 0));
            TwoWhiteLeftToppos = ink2ColorWhite.PointToScreen(new System.Windows.Point(0, 0));

            TwoThinPenLeftToppos = ink2ThinPen.PointToScreen(new System.Windows.Point(0, 0));
            TwoWidePenLeftToppos = ink2WidePen.PointToScreen(new System.Windows.Point(0, 0));
            TwoWide2PenLeftToppos = ink2Wide2Pen.PointToScreen(new System.Windows.Point(0, 0));

            TwoEraseLeftToppos = ink2Erase.PointToScreen(new System.Windows.Point(0, 0));
            TwoEraseAllLeftToppos = ink2EraseAll.PointToScreen(new System.Windows.Point(0, 0));

            tPoint[0].X = (int)OneRedLeftToppos.X;
            tPoint[0].Y = (int)OneRedLeftToppos.Y;
            tPoint[1].X = (int)(OneRedLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(OneRedLeftToppos.Y);
            tPoint[2].X = (int)(OneRedLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneRedLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(OneRedLeftToppos.X);
            tPoint[3].Y = (int)(OneRedLeftToppos.Y) + Objectoffset;
            path1.AddPolygon(tPoint);

            tPoint[0].X = (int)OneBlueLeftToppos.X;
            tPoint[0].Y = (int)OneBlueLeftToppos.Y;
            tPoint[1].X = (int)(OneBlueLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(OneBlueLeftToppos.Y);
            tPoint[2].X = (int)(OneBlueLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneBlueLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(OneBlueLeftToppos.X);
            tPoint[3].Y = (int)(OneBlueLeftToppos.Y) + Objectoffset;
            path2.AddPolygon(tPoint);

            tPoint[0].X = (int)(OneGreenLeftToppos.X);
            tPoint[0].Y = (int)(OneGreenLeftToppos.Y);
            tPoint[1].X = (int)(OneGreenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(OneGreenLeftToppos.Y);
            tPoint[2].X = (int)(OneGreenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneGreenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(OneGreenLeftToppos.X);
            tPoint[3].Y = (int)(OneGreenLeftToppos.Y) + Objectoffset;
            path3.AddPolygon(tPoint);

            tPoint[0].X = (int)(OneEraseLeftToppos.X);
            tPoint[0].Y = (int)(OneEraseLeftToppos.Y);
            tPoint[1].X = (int)(OneEraseLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(OneEraseLeftToppos.Y);
            tPoint[2].X = (int)(OneEraseLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneEraseLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(OneEraseLeftToppos.X);
            tPoint[3].Y = (int)(OneEraseLeftToppos.Y) + Objectoffset;
            path4.AddPolygon(tPoint);

            tPoint[0].X = (int)(OneEraseAllLeftToppos.X);
            tPoint[0].Y = (int)(OneEraseAllLeftToppos.Y);
            tPoint[1].X = (int)(OneEraseAllLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(OneEraseAllLeftToppos.Y);
            tPoint[2].X = (int)(OneEraseAllLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneEraseAllLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(OneEraseAllLeftToppos.X);
            tPoint[3].Y = (int)(OneEraseAllLeftToppos.Y) + Objectoffset;
            path5.AddPolygon(tPoint);

            tPoint[0].X = (int)(OneExitLeftToppos.X);
            tPoint[0].Y = (int)(OneExitLeftToppos.Y);
            tPoint[1].X = (int)(OneExitLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(OneExitLeftToppos.Y);
            tPoint[2].X = (int)(OneExitLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneExitLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(OneExitLeftToppos.X);
            tPoint[3].Y = (int)(OneExitLeftToppos.Y) + Objectoffset;
            path6.AddPolygon(tPoint);

            tPoint[0].X = (int)(OneLoadIMGLeftToppos.X);
            tPoint[0].Y = (int)(OneLoadIMGLeftToppos.Y);
            tPoint[1].X = (int)(OneLoadIMGLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(OneLoadIMGLeftToppos.Y);
            tPoint[2].X = (int)(OneLoadIMGLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneLoadIMGLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(OneLoadIMGLeftToppos.X);
            tPoint[3].Y = (int)(OneLoadIMGLeftToppos.Y) + Objectoffset;
            path7.AddPolygon(tPoint);

            tPoint[0].X = (int)OneWhiteLeftToppos.X;
            tPoint[0].Y = (int)OneWhiteLeftToppos.Y;
            tPoint[1].X = (int)(OneWhiteLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)OneWhiteLeftToppos.Y;
            tPoint[2].X = (int)(OneWhiteLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneWhiteLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)OneWhiteLeftToppos.X;
            tPoint[3].Y = (int)(OneWhiteLeftToppos.Y) + Objectoffset;
            path8.AddPolygon(tPoint);

            tPoint[0].X = (int)OneThinPenLeftToppos.X;
            tPoint[0].Y = (int)OneThinPenLeftToppos.Y;
            tPoint[1].X = (int)(OneThinPenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)OneThinPenLeftToppos.Y;
            tPoint[2].X = (int)(OneThinPenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneThinPenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)OneThinPenLeftToppos.X;
            tPoint[3].Y = (int)(OneThinPenLeftToppos.Y) + Objectoffset;
            path9.AddPolygon(tPoint);

            tPoint[0].X = (int)OneWidePenLeftToppos.X;
            tPoint[0].Y = (int)OneWidePenLeftToppos.Y;
            tPoint[1].X = (int)(OneWidePenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)OneWidePenLeftToppos.Y;
            tPoint[2].X = (int)(OneWidePenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneWidePenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)OneWidePenLeftToppos.X;
            tPoint[3].Y = (int)(OneWidePenLeftToppos.Y) + Objectoffset;
            path10.AddPolygon(tPoint);

            tPoint[0].X = (int)OneWide2PenLeftToppos.X;
            tPoint[0].Y = (int)OneWide2PenLeftToppos.Y;
            tPoint[1].X = (int)(OneWide2PenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)OneWide2PenLeftToppos.Y;
            tPoint[2].X = (int)(OneWide2PenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneWide2PenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)OneWide2PenLeftToppos.X;
            tPoint[3].Y = (int)(OneWide2PenLeftToppos.Y) + Objectoffset;
            path11.AddPolygon(tPoint);

            tPoint[0].X = (int)OneLoadIMG2LeftToppos.X;
            tPoint[0].Y = (int)OneLoadIMG2LeftToppos.Y;
            tPoint[1].X = (int)(OneLoadIMG2LeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)OneLoadIMG2LeftToppos.Y;
            tPoint[2].X = (int)(OneLoadIMG2LeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(OneLoadIMG2LeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)OneLoadIMG2LeftToppos.X;
            tPoint[3].Y = (int)(OneLoadIMG2LeftToppos.Y) + Objectoffset;
            path12.AddPolygon(tPoint);

            // Two
            tPoint[0].X = (int)(TwoRedLeftToppos.X);
            tPoint[0].Y = (int)(TwoRedLeftToppos.Y);
            tPoint[1].X = (int)(TwoRedLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoRedLeftToppos.Y);
            tPoint[2].X = (int)(TwoRedLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoRedLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoRedLeftToppos.X);
            tPoint[3].Y = (int)(TwoRedLeftToppos.Y) + Objectoffset;
            path21.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoBlueLeftToppos.X);
            tPoint[0].Y = (int)(TwoBlueLeftToppos.Y);
            tPoint[1].X = (int)(TwoBlueLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoBlueLeftToppos.Y);
            tPoint[2].X = (int)(TwoBlueLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoBlueLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoBlueLeftToppos.X);
            tPoint[3].Y = (int)(TwoBlueLeftToppos.Y) + Objectoffset;
            path22.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoGreenLeftToppos.X);
            tPoint[0].Y = (int)(TwoGreenLeftToppos.Y);
            tPoint[1].X = (int)(TwoGreenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoGreenLeftToppos.Y);
            tPoint[2].X = (int)(TwoGreenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoGreenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoGreenLeftToppos.X);
            tPoint[3].Y = (int)(TwoGreenLeftToppos.Y) + Objectoffset;
            path23.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoEraseLeftToppos.X);
            tPoint[0].Y = (int)(TwoEraseLeftToppos.Y);
            tPoint[1].X = (int)(TwoEraseLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoEraseLeftToppos.Y);
            tPoint[2].X = (int)(TwoEraseLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoEraseLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoEraseLeftToppos.X);
            tPoint[3].Y = (int)(TwoEraseLeftToppos.Y) + Objectoffset;
            path24.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoEraseAllLeftToppos.X);
            tPoint[0].Y = (int)(TwoEraseAllLeftToppos.Y);
            tPoint[1].X = (int)(TwoEraseAllLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoEraseAllLeftToppos.Y);
            tPoint[2].X = (int)(TwoEraseAllLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoEraseAllLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoEraseAllLeftToppos.X);
            tPoint[3].Y = (int)(TwoEraseAllLeftToppos.Y) + Objectoffset;
            path25.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoWhiteLeftToppos.X);
            tPoint[0].Y = (int)(TwoWhiteLeftToppos.Y);
            tPoint[1].X = (int)(TwoWhiteLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoWhiteLeftToppos.Y);
            tPoint[2].X = (int)(TwoWhiteLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoWhiteLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoWhiteLeftToppos.X);
            tPoint[3].Y = (int)(TwoWhiteLeftToppos.Y) + Objectoffset;
            path28.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoThinPenLeftToppos.X);
            tPoint[0].Y = (int)(TwoThinPenLeftToppos.Y);
            tPoint[1].X = (int)(TwoThinPenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoThinPenLeftToppos.Y);
            tPoint[2].X = (int)(TwoThinPenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoThinPenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoThinPenLeftToppos.X);
            tPoint[3].Y = (int)(TwoThinPenLeftToppos.Y) + Objectoffset;
            path29.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoWidePenLeftToppos.X);
            tPoint[0].Y = (int)(TwoWidePenLeftToppos.Y);
            tPoint[1].X = (int)(TwoWidePenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoWidePenLeftToppos.Y);
            tPoint[2].X = (int)(TwoWidePenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoWidePenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoWidePenLeftToppos.X);
            tPoint[3].Y = (int)(TwoWidePenLeftToppos.Y) + Objectoffset;
            path30.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoWide2PenLeftToppos.X);
            tPoint[0].Y = (int)(TwoWide2PenLeftToppos.Y);
            tPoint[1].X = (int)(TwoWide2PenLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoWide2PenLeftToppos.Y);
            tPoint[2].X = (int)(TwoWide2PenLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoWide2PenLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoWide2PenLeftToppos.X);
            tPoint[3].Y = (int)(TwoWide2PenLeftToppos.Y) + Objectoffset;
            path31.AddPolygon(tPoint);

            tPoint[0].X = (int)(TwoSaveTwoLeftToppos.X);
            tPoint[0].Y = (int)(TwoSaveTwoLeftToppos.Y);
            tPoint[1].X = (int)(TwoSaveTwoLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(TwoSaveTwoLeftToppos.Y);
            tPoint[2].X = (int)(TwoSaveTwoLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(TwoSaveTwoLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(TwoSaveTwoLeftToppos.X);
            tPoint[3].Y = (int)(TwoSaveTwoLeftToppos.Y) + Objectoffset;
            path32.AddPolygon(tPoint);

            tPoint[0].X = (int)(DualFunctionChangeLeftToppos.X);
            tPoint[0].Y = (int)(DualFunctionChangeLeftToppos.Y);
            tPoint[1].X = (int)(DualFunctionChangeLeftToppos.X) + Objectoffset;
            tPoint[1].Y = (int)(DualFunctionChangeLeftToppos.Y);
            tPoint[2].X = (int)(DualFunctionChangeLeftToppos.X) + Objectoffset;
            tPoint[2].Y = (int)(DualFunctionChangeLeftToppos.Y) + Objectoffset;
            tPoint[3].X = (int)(DualFunctionChangeLeftToppos.X);
            tPoint[3].Y = (int)(DualFunctionChangeLeftToppos.Y) + Objectoffset;
            path33.AddPolygon(tPoint);

        }
        /// <summary>
        /// Tests a screen point against pad 1's strip in a fixed order and runs the first button
        /// hit, so where squares overlap the earlier test wins. A point outside all of them does
        /// nothing. The exit and image squares of this strip are tested only by CheckArea2.
        /// </summary>
        public void CheckArea1(int x, int y)
        {
            // IsVisible tests the point against the filled interior of the square.
            System.Drawing.Point q = new System.Drawing.Point(x, y);
            if (path1.IsVisible(q) == true)
            {
                ink1ColorRed_Click(null, null);
                return;
            }
            if (path2.IsVisible(q) == true)
            {
                ink1ColorBlue_Click(null, null);
                return;
            }
            if (path3.IsVisible(q) == true)
            {
                ink1ColorGreen_Click(null, null);
                return;
            }
            if (path4.IsVisible(q) == true)
            {
                ink1Erase_Click(null, null);
                return;
            }
            if (path5.IsVisible(q) == true)
            {
                ink1EraseAll_Click(null, null);
                return;
            }

            if(path8.IsVisible(q) == true)
            {
                ink1ColorWhite_Click(null, null);
                return;
            }
            if (path9.IsVisible(q) == true)
            {
                ink1ThinPen_Click(null, null);
                return;
            }

            if (path10.IsVisible(q) == true)
            {
                ink1WidePen_Click(null, null);
                return;
            }
            if (path11.IsVisible(q) == true)
            {
                ink1Wide2Pen_Click(null, null);
                return;
            }
   
            // A hit on the pad-toggle square only stops the search here; btn_inkChange_Click is
            // not called.
            if (path33.IsVisible(q) == true)
            {
                return;
            }
        }
        /// <summary>
        /// Stops its own timer first, so it fires once. The dialog opens only if btn_ImgBackgroung
        /// is still disabled, which the touch path makes sure of by disabling it just before
        /// starting this timer. Afterwards the companion gets 32786, and both image buttons are
        /// enabled again.
        /// </summary>
        private void backgroundTimer_Tick(object sender, EventArgs e)
        {
           
            ((System.Windows.Forms.Timer)sender).Stop();
            if (!btn_ImgBackgroung.IsEnabled)
            {
                btn_ImgBackgroung_Click(null,null);
            }
            IntPtr winPtr = FindWindow(null, spName);
            if (winPtr != System.IntPtr.Zero)
            {
                SendMessage(winPtr, 32786, 0, 0);
            }
            btn_ImgBackgroung.IsEnabled = true;
            btn_ImgBackgroung2.IsEnabled = true;
        }
        /// <summary>
        /// Disables both image buttons until backgroundTimer_Tick enables them again; the touch
        /// path calls this directly with null arguments.
        /// </summary>
        private void btn_ImgBackgroung_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            btn_ImgBackgroung.IsEnabled = false;
            btn_ImgBackgroung2.IsEnabled = false;
        }
        /// <summary>
        /// One-shot like backgroundTimer_Tick, but it always opens pad 2's dialog without checking
        /// whether a button is enabled.
        /// </summary>
        private void background2Timer_Tick(object sender, EventArgs e)
        {

            ((System.Windows.Forms.Timer)sender).Stop();
            btn_ImgBackgroung2_Click(null, null);
            IntPtr winPtr = FindWindow(null, spName);
            if (winPtr != System.IntPtr.Zero)
            {
                SendMessage(winPtr, 32786, 0, 0);
            }
            // Only btn_ImgBackgroung is enabled again here; btn_ImgBackgroung2 is left as it is.
            btn_ImgBackgroung.IsEnabled = true;
        }
        private void btn_ImgBackgroung2_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            btn_ImgBackgroung.IsEnabled = false;
        }
        /// <summary>
        /// One-shot: it runs the save dialog, then sends 32786 and enables btn_ImgBackgroung again,
        /// which btn_allInkSave_PreviewMouseDown disabled.
        /// </summary>
        private void saveTimer_Tick(object sender, EventArgs e)
        {

            ((System.Windows.Forms.Timer)sender).Stop();
            btn_allInkSave_Click(null, null);
            IntPtr winPtr = FindWindow(null, spName);
            if (winPtr != System.IntPtr.Zero)
            {
                SendMessage(winPtr, 32786, 0, 0);
            }
            btn_ImgBackgroung.IsEnabled = true;
        }
        /// <summary>
        /// Tests a screen point against pad 2's strip and then against the exit, image and save
        /// squares; the first hit wins. The three dialog actions do not open their dialog here.
        /// They send 32785, start a 500 ms one-shot timer and return, and the tick then opens the
        /// dialog and sends 32786. A point outside every square does nothing.
        /// </summary>
        public void CheckArea2(int x, int y)
        {
            System.Drawing.Point q = new System.Drawing.Point(x, y);
            if (path21.IsVisible(q) == true)
            {
                ink2ColorRed_Click(null, null);
                return;
            }
            if (path22.IsVisible(q) == true)
            {
                ink2ColorBlue_Click(null, null);
                return;
            }
            if (path23.IsVisible(q) == true)
            {
                ink2ColorGreen_Click(null, null);
                return;
            }
            if (path24.IsVisible(q) == true)
            {
                ink2Erase_Click(null, null);
                return;
            }
            if (path25.IsVisible(q) == true)
            {
                ink2EraseAll_Click(null, null);
                return;
            }
            if (path28.IsVisible(q) == true)
            {
                ink2ColorWhite_Click(null, null);
                return;
            }
            if (path29.IsVisible(q) == true)
            {
                ink2ThinPen_Click(null, null);
                return;
            }
            if (path30.IsVisible(q) == true)
            {
                ink2WidePen_Click(null, null);
                return;
            }
            if (path31.IsVisible(q) == true)
            {
                ink2Wide2Pen_Click(null, null);
                return;
            }
            // Exit lies in pad 1's strip (path6), but only this method tests it.
            if (path6.IsVisible(q) == true)
            {
                ink1Exit_Click(null, null);
                return;
            }
            // Image for pad 2. Unlike path7 below, it disables no button before the timer starts.
            if (path12.IsVisible(q) == true)
            {
                // Sent before the timer starts, so the companion receives 32785 before the dialog
                // opens and 32786 after it closes.
                IntPtr winPtr = FindWindow(null, spName);
                if (winPtr != System.IntPtr.Zero)
                {
                    SendMessage(winPtr, 32785, 0, 0);
                }
                background2Timer = new System.Windows.Forms.Timer();
                background2Timer.Tick += new EventHandler(background2Timer_Tick);
                background2Timer.Interval = 500;
                background2Timer.Enabled = true;
                background2Timer.Start();
                return;
            }
            if (path7.IsVisible(q) == true)
            {
                IntPtr winPtr = FindWindow(null, spName);
                if (winPtr != System.IntPtr.Zero)
                {
                    SendMessage(winPtr, 32785, 0, 0);
                }
                // Disabling btn_ImgBackgroung here is what makes backgroundTimer_Tick open the
                // dialog.
                btn_ImgBackgroung_PreviewMouseDown(null, null);
                backgroundTimer = new System.Windows.Forms.Timer();
                backgroundTimer.Tick += new EventHandler(backgroundTimer_Tick);
                backgroundTimer.Interval = 500;
                backgroundTimer.Enabled = true;
                backgroundTimer.Start();   
                return;
            }
            // The save square is the last test, so it needs no return.
            if (path32.IsVisible(q) == true)
            {
                btn_allInkSave_PreviewMouseDown(null, null);
                IntPtr winPtr = FindWindow(null, spName);
                if (winPtr != System.IntPtr.Zero)
                {
                    SendMessage(winPtr, 32785, 0, 0);
                }
                saveTimer = new System.Windows.Forms.Timer();
                saveTimer.Tick += new EventHandler(saveTimer_Tick);
                saveTimer.Interval = 500;
                saveTimer.Enabled = true;
                saveTimer.Start();
            }
        }

        /// <summary>
        /// Renders s into a DrawingVisual, which is then closed and dropped, and returns the same
        /// stroke object unchanged. bufferStroke passes every new stroke through it.
        /// </summary>
        private System.Windows.Ink.Stroke setStroke(System.Windows.Ink.Stroke s)
        {

            System.Windows.Media.DrawingVisual drawingVisual_work = new System.Windows.Media.DrawingVisual();
            System.Windows.Media.DrawingContext dc = drawingVisual_work.RenderOpen();
            s.Draw(dc);
            dc.Close();
            return s;
        }
        /// <summary>
        /// White follows the same steps as the other pad-2 colours, with tool number 5.
        /// </summary>
        private void ink2ColorWhite_Click(object sender, RoutedEventArgs e)
        {
            da2.Color = System.Windows.Media.Color.FromRgb(255, 255, 255);
            da2.FitToCurve = true;
            ink2_Draw.EditingMode = System.Windows.Controls.InkCanvasEditingMode.Ink;
            ink2_Draw.DefaultDrawingAttributes = da2;

            img_Ink2.Source = GetBitmapSource(twoCanvas.Properties.Resources.img_WhitePen);
            img_Ink2.Visibility = Visibility.Visible;
            if (adornerlayer2 != null) { adornerlayer2.Remove(adorner2); }
            adorner2 = new MyAdorner(img_Ink2, 5);
            adornerlayer2.Add(adorner2);
            penModeNow2 = 5;
            penModeBuffer2 = penModeNow2;
            btn_PenEffectShow2(ink2ColorWhite);
        }

        // Marks the chosen tool button of pad 2 with a thick border.
        private void btn_PenEffectShow2(System.Windows.Controls.Button chosen)
        {
            // Only the erase button and the four colour buttons are reset; the width buttons keep
            // their borders. If the button passed is not in the list, or is null, all five get a
            // border of 1.
            foreach (System.Windows.Controls.Button b in new[] { ink2Erase, ink2ColorRed, ink2ColorBlue, ink2ColorGreen, ink2ColorWhite })
            {
                b.BorderThickness = new Thickness(b == chosen ? 4 : 1);
            }
        }

        // Pad 1's tools, as the pad-2 ones above.
        private void ink1Erase_Click(object sender, RoutedEventArgs e)
        {
            // Pad 1's tool handlers set no adorner and no mode number, unlike pad 2's.
            ink1_Draw.EditingModeInverted = InkCanvasEditingMode.EraseByPoint;
            ink1_Draw.EraserShape = new EllipseStylusShape(10, 10);
            ink1_Draw.EditingMode = InkCanvasEditingMode.EraseByPoint;
            img_Ink1.Source = GetBitmapSource(twoCanvas.Properties.Resources.EraseRect);
            img_Ink1.Visibility = Visibility.Visible;
        }

        private void ink1EraseAll_Click(object sender, RoutedEventArgs e)
        {
            // In one-pad mode this also removes the pad-2 strokes that were moved onto pad 1.
            ink1_Draw.Strokes.Clear();
        }

        private void ink1ColorRed_Click(object sender, RoutedEventArgs e)
        {
            ink1Pen(System.Windows.Media.Color.FromRgb(255, 0, 0), twoCanvas.Properties.Resources.img_RedPen);
        }

        private void ink1ColorBlue_Click(object sender, RoutedEventArgs e)
        {
            ink1Pen(System.Windows.Media.Color.FromRgb(0, 0, 255), twoCanvas.Properties.Resources.img_BluePen);
        }

        private void ink1ColorGreen_Click(object sender, RoutedEventArgs e)
        {
            ink1Pen(System.Windows.Media.Color.FromRgb(0, 255, 0), twoCanvas.Properties.Resources.img_GreenPen);
        }

        private void ink1ColorWhite_Click(object sender, RoutedEventArgs e)
        {
            ink1Pen(System.Windows.Media.Color.FromRgb(255, 255, 255), twoCanvas.Properties.Resources.img_WhitePen);
        }

        /// <summary>
        /// Shared by the four pad-1 colour handlers. It changes da1 in place, returns the canvas to
        /// Ink mode, reassigns da1 as the default pen and shows the colour's image in img_Ink1.
        /// </summary>
        private void ink1Pen(System.Windows.Media.Color color, System.Drawing.Bitmap image)
        {
            da1.Color = color;
            da1.FitToCurve = true;
            ink1_Draw.EditingMode = System.Windows.Controls.InkCanvasEditingMode.Ink;
            ink1_Draw.DefaultDrawingAttributes = da1;
            img_Ink1.Source = GetBitmapSource(image);
            img_Ink1.Visibility = Visibility.Visible;
        }

        // Pen widths. The touch code draws a round tip with da.Height for the thin pen
        // (MinPenWidth) and for Wide2Pen (WidePen2Mode), and a rectangle tip for WidePen.
        private void ink1ThinPen_Click(object sender, RoutedEventArgs e)
        {
            // The widths are: thin 3, wide 3 × 3 = 9, Wide2 3 × 6 = 18. Only Wide2 sets the mode
            // flag.
            WidePen2Mode = false;
            setPenWidth(da1, ink1_Draw, MinPenWidth);
        }

        private void ink1WidePen_Click(object sender, RoutedEventArgs e)
        {
            WidePen2Mode = false;
            setPenWidth(da1, ink1_Draw, MinPenWidth * 3);
        }

        private void ink1Wide2Pen_Click(object sender, RoutedEventArgs e)
        {
            WidePen2Mode = true;
            setPenWidth(da1, ink1_Draw, MinPenWidth * 6);
        }

        private void ink2ThinPen_Click(object sender, RoutedEventArgs e)
        {
            WidePen2Mode2 = false;
            setPenWidth(da2, ink2_Draw, MinPenWidth);
        }

        private void ink2WidePen_Click(object sender, RoutedEventArgs e)
        {
            WidePen2Mode2 = false;
            setPenWidth(da2, ink2_Draw, MinPenWidth * 3);
        }

        private void ink2Wide2Pen_Click(object sender, RoutedEventArgs e)
        {
            WidePen2Mode2 = true;
            setPenWidth(da2, ink2_Draw, MinPenWidth * 6);
        }

        /// <summary>
        /// Sets both width and height, so the pen starts square before bufferStroke chooses the tip
        /// shape. Reassigning DefaultDrawingAttributes makes the canvas use the changed object.
        /// </summary>
        private void setPenWidth(DrawingAttributes da, InkCanvas ink, double width)
        {
            da.Width = da.Height = width;
            ink.DefaultDrawingAttributes = da;
        }

        private void ink1Exit_Click(object sender, RoutedEventArgs e)
        {
            // Shutdown ends the whole application, not just this window.
            System.Windows.Application.Current.Shutdown();
        }

        // One pad: ink1 across the full width and pad 2 hidden; the strokes of a second touch
        // still go to ink2_Draw and are moved onto ink1_Draw. Two pads: each half the screen.
        private void btn_inkChange_Click(object sender, RoutedEventArgs e)
        {
            // isInkTwo starts true, so the first press gives one pad: ink1_Draw spans both grid
            // columns and ink2_Draw is collapsed. The second press restores one column each and
            // shows pad 2 again.
            isInkTwo = !isInkTwo;
            Grid.SetColumnSpan(ink1_Draw, isInkTwo ? 1 : 2);
            ink2_Draw.Visibility = isInkTwo ? Visibility.Visible : Visibility.Collapsed;
        }

        // The board of the one pad ("001") or of both pads ("002").
        private void setInitialBackGround()
        {
            // Only pad 1's board is set, since pad 2 is collapsed in this mode.
            ink1_Draw.Background = System.Windows.Media.Brushes.DarkGreen;
        }

        private void setTwoInitialBackGround()
        {
            ink1_Draw.Background = ink2_Draw.Background = System.Windows.Media.Brushes.DarkGreen;
        }

        // A picture from a file becomes the board of pad 1 (btn_ImgBackgroung) or pad 2 (btn_ImgBackgroung2).
        private void btn_ImgBackgroung_Click(object sender, RoutedEventArgs e)
        {
            loadBackground(ink1_Draw);
        }

        private void btn_ImgBackgroung2_Click(object sender, RoutedEventArgs e)
        {
            loadBackground(ink2_Draw);
        }

        private void loadBackground(InkCanvas ink)
        {
            // Modal dialog. If ShowDialog does not return true, as on cancel, the board stays as
            // it was; otherwise the chosen file is loaded as an ImageBrush that replaces the
            // board's current brush.
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
            if (dialog.ShowDialog() == true)
            {
                ink.Background = new ImageBrush(new BitmapImage(new Uri(dialog.FileName)));
            }
        }

        /// <summary>
        /// Disables only btn_ImgBackgroung, until saveTimer_Tick enables it again.
        /// </summary>
        private void btn_allInkSave_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            btn_ImgBackgroung.IsEnabled = false;
        }

        // Saves the ink of both pads in one ISF file; pad 2's strokes are moved right by half
        // the screen width, to where they were drawn.
        private void btn_allInkSave_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling the dialog saves nothing.
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "Ink|*.isf";
            if (dialog.ShowDialog() == true)
            {
                // The clones keep the live pads untouched by the shift and the merge below.
                StrokeCollection all = ink1_Draw.Strokes.Clone();
                StrokeCollection two = ink2_Draw.Strokes.Clone();
                // Matrix(1, 0, 0, 1, dx, 0) is a pure shift to the right by dx, half the primary
                // screen width in device-independent units; on a 1920-wide screen that is 960.
                // false leaves the stylus tip shapes untransformed.
                two.Transform(new Matrix(1, 0, 0, 1, SystemParameters.PrimaryScreenWidth / 2, 0), false);
                all.Add(two);
                // FileMode.Create overwrites an existing file, and StrokeCollection.Save writes
                // Ink Serialized Format.
                using (System.IO.FileStream stream = new System.IO.FileStream(dialog.FileName, System.IO.FileMode.Create))
                {
                    all.Save(stream);
                }
            }
        }

        // The one-pad mode keeps both control strips where they are, so both are tested.
        public void CheckArea3(int x, int y)
        {
            // Pad 1's strip is tested first, then pad 2's strip and the shared buttons. A point
            // inside squares of both runs one action from each.
            CheckArea1(x, y);
            CheckArea2(x, y);
        }

        // Finishes a pad's buffered points as one stroke, in place of the segments drawn while
        // the touch moved, and empties the buffer.
        private void ePBuffer_Draw()
        {
            // Order matters: the segments are removed before the finished stroke is added, and the
            // buffer is cleared last. With an empty ePointBuffer the Stroke constructor in
            // bufferStroke throws, so the caller must have buffered at least one point.
            removeSegments(src_eP_Buffer);
            ink1_Draw.Strokes.Add(bufferStroke(ePointBuffer, da1, WidePen2Mode));
            ePointBuffer.Clear();
        }

        /// <summary>
        /// The same steps for pad 2, using ePoint2Buffer, da2 and WidePen2Mode2.
        /// </summary>
        private void eP2Buffer_Draw()
        {
            removeSegments(src_eP2_Buffer);
            ink2_Draw.Strokes.Add(bufferStroke(ePoint2Buffer, da2, WidePen2Mode2));
            ePoint2Buffer.Clear();
        }

        // Takes each segment off the pad that still holds it: in one-pad mode pad 2's strokes
        // are on ink1_Draw, and an erase or Clear may have taken some already.
        private void removeSegments(StrokeCollection segments)
        {
            // Remove returns false when ink1_Draw no longer holds the stroke. Pad 2 is then tried,
            // and a stroke on neither pad is skipped without error.
            foreach (Stroke segment in segments)
            {
                if (!ink1_Draw.Strokes.Remove(segment))
                {
                    ink2_Draw.Strokes.Remove(segment);
                }
            }
            // The collection is emptied after the loop, because clearing it while it is being
            // enumerated would throw.
            segments.Clear();
        }

        // Draws the bridge points; they stay in ePoint / ePoint2 to start the next segment.
        private void drawSurplusStroke()
        {
            // The count checks keep an empty list away from the Stroke constructor, which needs at
            // least one point.
            if (ePoint.Count > 0)
            {
                ink1_Draw.Strokes.Add(bufferStroke(ePoint, da1, WidePen2Mode));
            }

            if (ePoint2.Count > 0)
            {
                ink2_Draw.Strokes.Add(bufferStroke(ePoint2, da2, WidePen2Mode2));
            }
        }

        // A stroke through the points in the pad's colour and width, with the tip rules of the touch code.
        private Stroke bufferStroke(List<System.Windows.Point> points, DrawingAttributes da, bool widePen2)
        {
            // The new stroke gets its own DrawingAttributes. Only the colour, curve fitting, width
            // and, for round tips, the height are copied from da.
            Stroke stroke = new Stroke(new StylusPointCollection(points));
            stroke.DrawingAttributes.Color = da.Color;
            stroke.DrawingAttributes.FitToCurve = da.FitToCurve;
            stroke.DrawingAttributes.Width = da.Width;
            // Worked cases: the thin pen's da.Height of 3 equals MinPenWidth, giving a 3 by 3
            // ellipse; Wide2 gives an 18 by 18 ellipse through the flag; the wide pen at 9 matches
            // neither, so it gets a rectangle tip 9 wide, and its height keeps the new attributes'
            // own value.
            if (da.Height == MinPenWidth || widePen2)
            {
                stroke.DrawingAttributes.Height = da.Height;
                stroke.DrawingAttributes.StylusTip = StylusTip.Ellipse;
            }
            else
            {
                stroke.DrawingAttributes.StylusTip = StylusTip.Rectangle;
            }
            return setStroke(stroke);
        }

        private void save_ePoint_lastPoint()
        {
            // On an empty list the previous last point is kept.
            if (ePoint.Count > 0)
            {
                ePoint_lastPoint = ePoint[ePoint.Count - 1];
            }
        }

        private void save_ePoint2_lastPoint()
        {
            if (ePoint2.Count > 0)
            {
                ePoint2_lastPoint = ePoint2[ePoint2.Count - 1];
            }
        }

        /// <summary>
        /// Converts the resource bitmaps for the Image controls through MyAdorner's helper.
        /// </summary>
        private BitmapSource GetBitmapSource(Bitmap image)
        {
            return MyAdorner.GetBitmapSource(image);
        }
    }
}
