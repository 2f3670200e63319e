/*
 * Turns window messages into ink on two WPF InkCanvas controls, ink1_Draw and ink2_Draw. The main
 * input is WM_COPYDATA text from another process, holding a touch count followed by x,y pairs.
 * With isInkTwo set, the screen is split into a left half for ink1_Draw and a right half for
 * ink2_Draw. Otherwise both touches are tracked on one surface and told apart by the midpoint
 * between them. Points pile up in shared lists (ePoint, ePoint2, their Buffer twins, eraser lists,
 * the last-point fields) and are flushed into Stroke segments. The VirtualDraw flags and onePoint
 * carry state between messages, and 0x8008 ends a touch by flushing and resetting that state.
 */
namespace twoCanvas
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Runtime.InteropServices;
    using System.Windows.Input;
    using System.Windows.Shapes;
    using System.Windows.Interop;
    using System.Windows.Media.Animation;
    using System.Windows.Forms;
    using ComboBoxItem = System.Windows.Controls.ComboBoxItem;
    using Application = System.Windows.Application;
    using TextBox = System.Windows.Controls.TextBox;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Window hook for the WPF HwndSource. It reads msg and lParam and returns IntPtr.Zero. It
        /// never sets handled, so WPF keeps passing every message, including the ones handled here,
        /// on to later hooks and the default window procedure.
        /// </summary>
        private IntPtr HwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Scratch values for one WM_COPYDATA packet. They are declared before the switch, so
            // each case sees them, and they are reset for every message.
            string newString = string.Empty;
            string[] fields;
            char[] charSeparators = new char[] { ',' };
            COPYDATASTRUCT cds = new COPYDATASTRUCT();

            // Three custom message numbers are handled as well as WM_COPYDATA: 0x8004, 0x8008 and
            // 0x8009. Any other message falls through the switch untouched and still reaches the
            // return below.
            switch (msg)
            {
                #region TouchPackets
                // The packet is the comma-separated text described at the split below. Every
                // parse, index and drawing step sits inside one try, so a bad packet is dropped
                // whole.
                case WM_COPYDATA: ////Receive data from another application
                    newString = string.Empty;
                    // lParam of WM_COPYDATA points to a COPYDATASTRUCT owned by the sender. It is
                    // copied into a managed struct here, and its lpData pointer is only valid
                    // while this message is being handled.
                    cds = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));

                    try
                    {
                        // An empty payload skips all parsing, and dataCount is not incremented for
                        // it.
                        if (cds.cbData > 0)
                        {
                            // PtrToStringAnsi reads up to the first null byte, and Substring then
                            // cuts the text to cbData characters. If the text before the null is
                            // shorter than cbData, Substring throws and the empty catch below
                            // drops the packet.
                            newString = Marshal.PtrToStringAnsi(cds.lpData).Substring(0, cds.cbData);
                            // Field 0 is the touch count and each following pair is x then y. For
                            // example "1,300,200" gives fields ["1","300","200"], and
                            // "2,400,200,1000,250" gives two pairs at fields 1-2 and 3-4. Too few
                            // fields give an IndexOutOfRangeException, which is caught silently.
                            fields = newString.Split(charSeparators);
                            #region Sync One Point
                            // Count 1 handles a single touch. Count 2 is handled in the else-if
                            // below, and any other count is parsed but draws nothing, though
                            // dataCount still increases.
                            if (Convert.ToInt32(fields[0]) == 1)
                            {
                                #region Two Ink Pad
                                // Two-pad mode: the touch's screen x alone decides the canvas. The
                                // left half draws on ink1_Draw and the right half on ink2_Draw,
                                // with no tracking of which finger is which.
                                if (isInkTwo)
                                {
                                    // The split is strict. With a 1920-wide primary screen the
                                    // half is 960, so x = 959 goes to pad 1, while x = 960 goes to
                                    // pad 2 and becomes x 0 there.
                                    if (Convert.ToDouble(fields[1]) < SystemParameters.PrimaryScreenWidth / 2)
                                    {
                                        // A y at or above DrawAreaHight - ControlHight counts as
                                        // drawing. Touches lower than that are in the control
                                        // strip and go to CheckArea1 below, but only while no
                                        // stroke is in progress.
                                        if (Convert.ToDouble(fields[2]) <= DrawAreaHight - ControlHight)
                                        {
                                            // A touch on pad 1 first finishes pad 2's pending
                                            // work. The live ePoint2 points are appended to
                                            // ePoint2Buffer and eP2Buffer_Draw is called. ePoint2
                                            // itself is not cleared here.
                                            if (ePoint2Buffer.Count > 0)
                                            {
                                                if (ePoint2.Count > 0)
                                                {
                                                    for (var i = 0; i < ePoint2.Count; i++)
                                                    {
                                                        ePoint2Buffer.Add(ePoint2[i]);
                                                    }
                                                }

                                                eP2Buffer_Draw();
                                            }

                                            // Marks pad 1 as mid-stroke even in eraser mode. While
                                            // this is true, a later touch in pad 1's control strip
                                            // is ignored instead of reaching CheckArea1, until
                                            // 0x8008 resets it.
                                            VirtualDraw = true;
                                            // Ink mode collects points for strokes. Any other
                                            // editing mode on ink1_Draw is treated as erasing, in
                                            // the else branch.
                                            if (ink1_Draw.EditingMode == InkCanvasEditingMode.Ink)
                                            {
                                                // Each point goes into two lists. ePoint is the live
                                                // segment that is cut into strokes, and ePointBuffer
                                                // keeps every point of the whole touch for
                                                // ePBuffer_Draw.
                                                ePoint.Add(new Point(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2])));
                                                ePointBuffer.Add(new Point(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2])));

                                                // img_Ink1 follows the touch as a cursor image. It
                                                // sits 5 left and 4 up from the point, so its
                                                // top-left corner is offset from the touch rather
                                                // than centred on it.
                                                InkCanvas.SetLeft(img_Ink1, Convert.ToDouble(fields[1]) - 5);
                                                InkCanvas.SetTop(img_Ink1, Convert.ToDouble(fields[2]) - 4);
                                                // A segment is drawn once ePoint holds more than
                                                // Pencounter points. With Pencounter at 3, for
                                                // example, the fourth point triggers a four-point
                                                // stroke. The strokes appear in pieces while the
                                                // finger moves rather than only at lift-off.
                                                if (ePoint.Count > Pencounter)
                                                {
                                                    #region Draw Strokes to Buffer
                                                    // The stroke is built from the whole live list, so
                                                    // consecutive segments share their joining point and
                                                    // render without gaps. newPointCollection is a
                                                    // shared field and is overwritten each time.
                                                    newPointCollection = new System.Windows.Input.StylusPointCollection(ePoint);
                                                    Stroke stk1 = new Stroke(newPointCollection);
                                                    // da1 is made the canvas default again on every
                                                    // segment, so later direct inking on ink1_Draw uses
                                                    // the same pen. The stroke's own attributes are
                                                    // copied field by field below.
                                                    ink1_Draw.DefaultDrawingAttributes = da1;
                                                    stk1.DrawingAttributes.Color = da1.Color;
                                                    stk1.DrawingAttributes.Width = da1.Width;
                                                    // The tip shape follows the pen. At MinPenWidth
                                                    // height, or with WidePen2Mode on, the stroke gets
                                                    // da1's height and a round tip. Otherwise it gets a
                                                    // rectangular tip, and its Height stays at the new
                                                    // stroke's default rather than da1.Height.
                                                    if (da1.Height == MinPenWidth)
                                                    {
                                                        stk1.DrawingAttributes.Height = da1.Height;
                                                        stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                    }
                                                    else if (WidePen2Mode == true)
                                                    {
                                                        stk1.DrawingAttributes.Height = da1.Height;
                                                        stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                    }
                                                    else
                                                    {
                                                        stk1.DrawingAttributes.StylusTip = StylusTip.Rectangle;
                                                    }

                                                    // setStroke returns the stroke that is actually
                                                    // added. Its result replaces stk1, so anything it
                                                    // changes or substitutes is what reaches the canvas
                                                    // and src_eP_Buffer.
                                                    stk1 = setStroke(stk1);
                                                    ink1_Draw.Strokes.Add(stk1);
                                                    // Every segment is also kept in src_eP_Buffer, so
                                                    // that the stroke ePBuffer_Draw makes of the whole
                                                    // buffer takes their place.
                                                    src_eP_Buffer.Add(stk1);
                                                    // Only the first Pencounter points are dropped. With
                                                    // Pencounter 3 and four points, the fourth stays as
                                                    // the start of the next segment, which keeps the
                                                    // line continuous.
                                                    ePoint.RemoveRange(0, Pencounter);
                                                    #endregion
                                                }
                                            }
                                            else
                                            {
                                                #region one_point_EraserMode // erase 3+ strokes
                                                // In eraser mode the touches are only counted in
                                                // ePointEraser. The erase rectangle itself uses the
                                                // current touch alone.
                                                ePointEraser.Add(new Point(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2])));
                                                // Canvases with at least EraserCounterLimit strokes
                                                // are erased less often, once for every three new
                                                // points rather than on every second point.
                                                if (ink1_Draw.Strokes.Count >= EraserCounterLimit)
                                                {
                                                    // The erase fires once the list passes 3 points.
                                                    // Removing 3 then leaves one point, so from the
                                                    // fourth touch on it fires again every three
                                                    // touches, for example at counts 4, 4 again after
                                                    // adding 3, and so on.
                                                    if (ePointEraser.Count > 3)
                                                    {
                                                        // Create rectangle to use for hit testing.
                                                        Rect rect = new Rect(Convert.ToDouble(fields[1]) - 20, Convert.ToDouble(fields[2]) - 20, 40, 40);
                                                        // The eraser cursor is moved to the rectangle's
                                                        // top-left, 20 up and left of the touch. For a touch
                                                        // at (300,200) both the rectangle and the image
                                                        // start at (280,180), and the rectangle is 40 by 40.
                                                        InkCanvas.SetLeft(img_Ink1, Convert.ToDouble(fields[1]) - 20);
                                                        InkCanvas.SetTop(img_Ink1, Convert.ToDouble(fields[2]) - 20);
                                                        // Determine whether rectangle intersects with strokes.
                                                        ink1_Draw.Strokes.Erase(rect);
                                                        // Dropping exactly three points, not clearing, keeps
                                                        // the one-point carry-over that spaces out the erase
                                                        // calls.
                                                        ePointEraser.RemoveRange(0, 3);
                                                    }
                                                }
                                                else if (ePointEraser.Count > 1)
                                                {
                                                    // With few strokes the erase fires on every second
                                                    // point and the list is then emptied. The rectangle
                                                    // is the same 40 by 40 box centred on the touch.
                                                    // StrokeCollection.Erase(Rect) removes only the ink
                                                    // inside the box and splits strokes that cross it.
                                                    Rect rect = new Rect(Convert.ToDouble(fields[1]) - 20, Convert.ToDouble(fields[2]) - 20, 40, 40);
                                                    InkCanvas.SetLeft(img_Ink1, Convert.ToDouble(fields[1]) - 20);
                                                    InkCanvas.SetTop(img_Ink1, Convert.ToDouble(fields[2]) - 20);
                                                    // Determine whether rectangle intersects with strokes.
                                                    ink1_Draw.Strokes.Erase(rect);
                                                    ePointEraser.Clear();
                                                }
                                                #endregion
                                            }
                                        }
                                        else if (VirtualDraw == false)
                                        {
                                            // A touch in the control strip counts as a control
                                            // press only when pad 1 has no stroke in progress.
                                            // Convert.ToInt32 needs integer text here, or the
                                            // packet is dropped by the catch.
                                            CheckArea1(Convert.ToInt32(fields[1]), Convert.ToInt32(fields[2]));
                                        }
                                    }
                                    else
                                    {
                                        // Right half: the same y limit applies, and the mirror of
                                        // the pad 1 flow runs with ePoint2, ePoint2Buffer, da2 and
                                        // ink2_Draw.
                                        if (Convert.ToDouble(fields[2]) <= DrawAreaHight - ControlHight)
                                        {
                                            // A touch on pad 2 first finishes pad 1's pending work
                                            // by appending ePoint to ePointBuffer and calling
                                            // ePBuffer_Draw, with ePoint left in place.
                                            if (ePointBuffer.Count > 0)
                                            {
                                                if (ePoint.Count > 0)
                                                {
                                                    for (var i = 0; i < ePoint.Count; i++)
                                                    {
                                                        ePointBuffer.Add(ePoint[i]);
                                                    }
                                                }

                                                ePBuffer_Draw();
                                            }
                                            // Sets pad 2's mid-stroke flag, which suppresses
                                            // CheckArea2 for later control-strip touches on this
                                            // half.
                                            VirtualDraw2 = true;
                                            if (ink2_Draw.EditingMode == InkCanvasEditingMode.Ink)
                                            {
                                                // Screen x is moved into ink2_Draw's own coordinates
                                                // by subtracting half the screen width. With width
                                                // 1920, a touch at x = 1200 lands at x = 240 on pad
                                                // 2, while y is kept as is.
                                                ePoint2.Add(new Point(Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2, Convert.ToDouble(fields[2])));
                                                ePoint2Buffer.Add(new Point(Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2, Convert.ToDouble(fields[2])));

                                                // The cursor image uses the same shifted x, again
                                                // offset 5 left and 4 up.
                                                InkCanvas.SetLeft(img_Ink2, Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2 - 5);
                                                InkCanvas.SetTop(img_Ink2, Convert.ToDouble(fields[2]) - 4);

                                                // Same segment rule as pad 1. After more than
                                                // Pencounter points a stroke is cut from ePoint2,
                                                // added to ink2_Draw and kept in src_eP2_Buffer, and
                                                // all but the trailing points are dropped.
                                                if (ePoint2.Count > Pencounter)
                                                {
                                                    newPointCollection = new System.Windows.Input.StylusPointCollection(ePoint2);
                                                    Stroke stk1 = new Stroke(newPointCollection);
                                                    ink2_Draw.DefaultDrawingAttributes = da2;
                                                    stk1.DrawingAttributes.Color = da2.Color;
                                                    stk1.DrawingAttributes.Width = da2.Width;
                                                    if (da2.Height == MinPenWidth)
                                                    {
                                                        stk1.DrawingAttributes.Height = da2.Height;
                                                        stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                    }
                                                    else if (WidePen2Mode2 == true)
                                                    {
                                                        stk1.DrawingAttributes.Height = da2.Height;
                                                        stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                    }
                                                    else
                                                    {
                                                        stk1.DrawingAttributes.StylusTip = StylusTip.Rectangle;
                                                    }
                                                    stk1 = setStroke(stk1);
                                                    ink2_Draw.Strokes.Add(stk1);
                                                    src_eP2_Buffer.Add(stk1);
                                                    ePoint2.RemoveRange(0, Pencounter);
                                                }
                                            }
                                            else
                                            {
                                                #region one_point_EraserMode2 // erase 3+ strokes
                                                // Pad 2's eraser points are stored in pad 2
                                                // coordinates, shifted by half the screen width like
                                                // its ink points.
                                                ePointEraser2.Add(new Point(Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2, Convert.ToDouble(fields[2])));
                                                // Pad 2 uses the same two cadences as pad 1, every
                                                // three points on busy canvases and every second
                                                // point otherwise, with its own ePointEraser2 list.
                                                if (ink2_Draw.Strokes.Count >= EraserCounterLimit)
                                                {
                                                    if (ePointEraser2.Count > 3)
                                                    {
                                                        // Create rectangle to use for hit testing.
                                                        Rect rect = new Rect(Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2 - 20,
                                                               Convert.ToDouble(fields[2]) - 20, 40, 40);
                                                        // The rectangle and cursor are both placed 20 up and
                                                        // left of the shifted touch. With width 1920 and a
                                                        // touch at (1200,300), that is (220,280) on pad 2.
                                                        InkCanvas.SetLeft(img_Ink2, Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2 - 20);
                                                        InkCanvas.SetTop(img_Ink2, Convert.ToDouble(fields[2]) - 20);
                                                        // Determine whether rectangle intersects with strokes.
                                                        ink2_Draw.Strokes.Erase(rect);
                                                        ePointEraser2.RemoveRange(0, 3);
                                                    }
                                                }
                                                else if (ePointEraser2.Count > 1)
                                                {
                                                    Rect rect = new Rect(Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2 - 20, Convert.ToDouble(fields[2]) - 20, 40, 40);
                                                    InkCanvas.SetLeft(img_Ink2, Convert.ToDouble(fields[1]) - SystemParameters.PrimaryScreenWidth / 2 - 20);
                                                    InkCanvas.SetTop(img_Ink2, Convert.ToDouble(fields[2]) - 20);
                                                    // Determine whether rectangle intersects with strokes.
                                                    ink2_Draw.Strokes.Erase(rect);
                                                    ePointEraser2.Clear();
                                                }
                                                #endregion
                                            }
                                        }
                                        else if (VirtualDraw2 == false)
                                        {
                                            // Control-strip touches on the right half go to
                                            // CheckArea2 with raw screen coordinates, not shifted
                                            // ones, and only while pad 2 has no stroke in
                                            // progress.
                                            CheckArea2(Convert.ToInt32(fields[1]), Convert.ToInt32(fields[2]));
                                        }
                                    }
                                }
                                #endregion
                                else
                                {
                                    #region One Ink Pad
                                    // One-pad mode, single touch. If the previous packet was a
                                    // two-touch one that drew something, the two tracked strokes
                                    // are ended here before drawing resumes with one finger.
                                    if (onePoint == false && VirtualDraw == true)
                                    {
                                        if (DebugMode == true)
                                        {
                                            frmCheck.list_eP.Items.Insert(0, "Two change One-Pen");
                                            frmCheck.list_eP2.Items.Insert(0, "Two change One-Pen");
                                        }

                                        // onePoint records that single-touch tracking is now
                                        // active. The two-touch branch clears it again when a
                                        // second finger arrives mid-stroke.
                                        onePoint = true;
                                        // The last points are saved before the live lists are
                                        // flushed and cleared. The distance checks below read
                                        // ePoint_lastPoint and ePoint2_lastPoint after this.
                                        save_ePoint_lastPoint();
                                        save_ePoint2_lastPoint();
                                        // Both live lists are moved into their buffers, and each
                                        // buffer with content is drawn, so neither tracked stroke
                                        // is lost at the switch.
                                        if (ePoint.Count > 0)
                                        {
                                            for (var i = 0; i < ePoint.Count; i++)
                                            {
                                                ePointBuffer.Add(ePoint[i]);
                                            }
                                        }

                                        if (ePoint2.Count > 0)
                                        {
                                            for (var u = 0; u < ePoint2.Count; u++)
                                            {
                                                ePoint2Buffer.Add(ePoint2[u]);
                                            }
                                        }

                                        if (ePointBuffer.Count > 0)
                                        {
                                            ePBuffer_Draw();
                                        }

                                        if (ePoint2Buffer.Count > 0)
                                        {
                                            eP2Buffer_Draw();
                                        }

                                        // Everything is cleared, including the src_ lists that
                                        // held the segment strokes for this touch, so the single
                                        // finger starts a fresh set of lists.
                                        ePoint.Clear();
                                        ePoint2.Clear();
                                        ePointBuffer.Clear();
                                        ePoint2Buffer.Clear();
                                        src_eP_Buffer.Clear();
                                        src_eP2_Buffer.Clear();
                                        // The new touch is parsed with Convert.ToInt32, so a
                                        // non-integer coordinate throws and the catch drops this
                                        // packet after the flush above has already happened.
                                        Point thisPoint = new Point(Convert.ToInt32(fields[1]), Convert.ToInt32(fields[2]));
                                        double dX = Math.Abs(thisPoint.X - ePoint_lastPoint.X);
                                        double dY = Math.Abs(thisPoint.Y - ePoint_lastPoint.Y);
                                        double dX2 = Math.Abs(thisPoint.X - ePoint2_lastPoint.X);
                                        double dY2 = Math.Abs(thisPoint.Y - ePoint2_lastPoint.Y);
                                        // These are straight-line distances from the new touch to
                                        // the end of each former stroke. The closer end decides
                                        // which stroke the finger continues.
                                        double distanceToEnd1 = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
                                        double distanceToEnd2 = Math.Sqrt(Math.Pow(dX2, 2) + Math.Pow(dY2, 2));
                                        // For example, with ePoint_lastPoint (100,100),
                                        // ePoint2_lastPoint (500,100) and a touch at (480,130):
                                        // distance 1 is about 381.2 and distance 2 is about 36.1.
                                        // Stroke 2 is closer, so its end is used.
                                        if (distanceToEnd1 > distanceToEnd2)
                                        {
                                            // Joining also needs the touch within 60 of that end
                                            // on both axes. Here |480-500| = 20 and |130-100| =
                                            // 30, so ePoint gets (500,100) then (480,130). Either
                                            // way the bridge goes into ePoint, because one finger
                                            // now feeds pad 1's lists.
                                            if (Math.Abs(thisPoint.X - ePoint2_lastPoint.X) < 60 && Math.Abs(thisPoint.Y - ePoint2_lastPoint.Y) < 60)
                                            {
                                                ePoint.Add(ePoint2_lastPoint);
                                                ePoint.Add(thisPoint);
                                                if (DebugMode == true)
                                                {
                                                    frmCheck.list_eP.Items.Insert(0, "eP insert (" + ePoint2_lastPoint.X + "," + ePoint2_lastPoint.Y + ") && (" + thisPoint.X + "," + thisPoint.Y + ")");
                                                    frmCheck.list_eP2.Items.Insert(0, "Null");
                                                }
                                            }

                                            // drawSurplusStroke is called whether or not the 60
                                            // box matched. When the distances are exactly equal,
                                            // neither branch runs and it is not called at all.
                                            drawSurplusStroke();
                                        }
                                        else if (distanceToEnd1 < distanceToEnd2)
                                        {
                                            // The mirror case joins the touch to stroke 1's end
                                            // under the same 60-on-both-axes rule.
                                            if (Math.Abs(thisPoint.X - ePoint_lastPoint.X) < 60 && Math.Abs(thisPoint.Y - ePoint_lastPoint.Y) < 60)
                                            {
                                                ePoint.Add(ePoint_lastPoint);
                                                ePoint.Add(thisPoint);
                                                if (DebugMode == true)
                                                {
                                                    frmCheck.list_eP.Items.Insert(0, "eP insert (" + ePoint_lastPoint.X + "," + ePoint_lastPoint.Y + ") && (" + thisPoint.X + "," + thisPoint.Y + ")");
                                                    frmCheck.list_eP2.Items.Insert(0, "Null");
                                                }
                                            }

                                            drawSurplusStroke();
                                        }

                                        // Saved again after the bridge points, so later two-touch
                                        // switching reads the state of this single-touch stroke.
                                        save_ePoint_lastPoint();
                                    }

                                    // In one-pad mode only y is checked, since the whole width
                                    // belongs to ink1_Draw.
                                    if (Convert.ToDouble(fields[2]) <= DrawAreaHight - ControlHight)
                                    {
                                        // Unlike the two-pad path, this mode has no eraser branch.
                                        // In a non-Ink editing mode the touch only sets
                                        // VirtualDraw and draws nothing.
                                        VirtualDraw = true;
                                        if (ink1_Draw.EditingMode == InkCanvasEditingMode.Ink)
                                        {
                                            ePoint.Add(new Point(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2])));
                                            // The last point follows every accepted touch. The
                                            // jump check and the two-touch switch read it.
                                            ePoint_lastPoint = new Point(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2]));
                                            ePointBuffer.Add(new Point(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2])));
                                            // The debug lists in frmCheck show the newest entry at
                                            // the top. list_eP2 gets a placeholder so the two
                                            // lists stay row-aligned.
                                            if (DebugMode == true)
                                            {
                                                frmCheck.list_eP.Items.Insert(0, dataCount + ". One Pen : (" + Convert.ToDouble(fields[1]) + " , " + Convert.ToDouble(fields[2]) + ")");
                                                frmCheck.list_eP2.Items.Insert(0, dataCount + ". Null");
                                            }

                                            // Jump check: a step larger than arrayPointDistance +
                                            // 100 on either axis between the last two points is
                                            // treated as a new stroke, not a line to draw.
                                            if (ePoint.Count > 1)
                                            {
                                                var index_ePoint = ePoint.Count;
                                                // If arrayPointDistance were 20, a step from x = 100
                                                // to x = 250 (150 > 120) would trigger it. A step to
                                                // x = 210 (110) would not.
                                                if (Math.Abs(ePoint[index_ePoint - 1].X - ePoint[index_ePoint - 2].X) > arrayPointDistance + 100 || Math.Abs(ePoint[index_ePoint - 1].Y - ePoint[index_ePoint - 2].Y) > arrayPointDistance + 100)
                                                {
                                                    // The jumped point is kept aside, and the last point
                                                    // falls back to the point before it, so the old
                                                    // stroke ends where the finger really was.
                                                    Point jumpedPoint = ePoint[index_ePoint - 1];
                                                    ePoint.RemoveAt(index_ePoint - 1);
                                                    ePoint_lastPoint = ePoint[ePoint.Count - 1];
                                                    // The jumped point was the last item added to
                                                    // ePointBuffer as well, so removing the tail keeps
                                                    // the buffer matching the stroke that ends before
                                                    // the jump.
                                                    ePointBuffer.RemoveAt(ePointBuffer.Count - 1);

                                                    // draw correct surplus strokes
                                                    if (ePoint.Count > 0)
                                                    {
                                                        for (var i = 0; i < ePoint.Count; i++)
                                                        {
                                                            ePointBuffer.Add(ePoint[i]);
                                                        }
                                                    }

                                                    if (ePointBuffer.Count > 0)
                                                    {
                                                        ePBuffer_Draw();
                                                    }

                                                    // draw data restart
                                                    ePoint.Clear();
                                                    // All lists for both strokes are cleared. ePoint2
                                                    // and its buffer are emptied without a call to
                                                    // eP2Buffer_Draw.
                                                    ePoint2.Clear();
                                                    ePointBuffer.Clear();
                                                    ePoint2Buffer.Clear();
                                                    src_eP_Buffer.Clear();
                                                    src_eP2_Buffer.Clear();
                                                    // The new stroke starts from the jumped point alone,
                                                    // in the live list, the last point and the buffer.
                                                    ePoint.Add(jumpedPoint);
                                                    ePoint_lastPoint = jumpedPoint;
                                                    ePointBuffer.Add(jumpedPoint);
                                                    if (DebugMode == true)
                                                    {
                                                        frmCheck.list_eP.Items.Insert(0, "ep1 points array >30 - remove && restart (" + jumpedPoint.X + "," + jumpedPoint.Y + ")");
                                                        frmCheck.list_eP2.Items.Insert(0, "Null");
                                                    }
                                                }
                                            }

                                            // The cursor is moved even when a jump restarted the
                                            // stroke, so it always sits at the latest touch.
                                            InkCanvas.SetLeft(img_Ink1, Convert.ToDouble(fields[1]) - 5);
                                            InkCanvas.SetTop(img_Ink1, Convert.ToDouble(fields[2]) - 4);
                                            // Same segment cut as before, except that after the
                                            // stroke is drawn, only the final point is kept.
                                            if (ePoint.Count > Pencounter)
                                            {
                                                #region Draw Strokes to Buffer
                                                newPointCollection = new System.Windows.Input.StylusPointCollection(ePoint);
                                                Stroke stk1 = new Stroke(newPointCollection);
                                                ink1_Draw.DefaultDrawingAttributes = da1;
                                                stk1.DrawingAttributes.Color = da1.Color;
                                                stk1.DrawingAttributes.Width = da1.Width;
                                                if (da1.Height == MinPenWidth)
                                                {
                                                    stk1.DrawingAttributes.Height = da1.Height;
                                                    stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                }
                                                else if (WidePen2Mode == true)
                                                {
                                                    stk1.DrawingAttributes.Height = da1.Height;
                                                    stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                }
                                                else
                                                {
                                                    stk1.DrawingAttributes.StylusTip = StylusTip.Rectangle;
                                                }

                                                stk1 = setStroke(stk1);
                                                ink1_Draw.Strokes.Add(stk1);
                                                src_eP_Buffer.Add(stk1);
                                                // RemoveRange(0, Count - 1) keeps exactly one point.
                                                // With five points, four are removed and the fifth
                                                // starts the next segment.
                                                ePoint.RemoveRange(0, ePoint.Count - 1);
                                                #endregion
                                            }
                                        }
                                    }
                                    else if (VirtualDraw == false && VirtualDraw2 == false)
                                    {
                                        // In one-pad mode control presses go to CheckArea3, and
                                        // only when neither stroke flag is set.
                                        CheckArea3(Convert.ToInt32(fields[1]), Convert.ToInt32(fields[2]));
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                            #region Sync Two Point
                            else if (Convert.ToInt32(fields[0]) == 2)
                            {
                                #region Two Ink Pad
                                // Two touches in two-pad mode: each pair is routed by its own x,
                                // so both fingers may land on the same half and feed the same list
                                // in turn.
                                if (isInkTwo)
                                {
                                    // With count 2 the loop runs for i = 1 and i = 3. That reads
                                    // pairs (fields[1], fields[2]) and (fields[3], fields[4]), as
                                    // x then y.
                                    for (var i = 1; i < Convert.ToInt32(fields[0]) * 2; i += 2)
                                    {
                                        // Unlike the single-touch path, nothing hands the other
                                        // pad's buffer to its draw method before a point is added
                                        // here.
                                        if (Convert.ToDouble(fields[i]) < SystemParameters.PrimaryScreenWidth / 2)
                                        {
                                            if (Convert.ToDouble(fields[i + 1]) <= DrawAreaHight - ControlHight)
                                            {
                                                VirtualDraw = true;
                                                if (ink1_Draw.EditingMode == InkCanvasEditingMode.Ink)
                                                {
                                                    ePoint.Add(new Point(Convert.ToDouble(fields[i]), Convert.ToDouble(fields[i + 1])));
                                                    ePointBuffer.Add(new Point(Convert.ToDouble(fields[i]), Convert.ToDouble(fields[i + 1])));


                                                    InkCanvas.SetLeft(img_Ink1, Convert.ToDouble(fields[i]) - 5);
                                                    InkCanvas.SetTop(img_Ink1, Convert.ToDouble(fields[i + 1]) - 4);
                                                    if (ePoint.Count > Pencounter)
                                                    {
                                                        #region Draw Strokes to Buffer
                                                        newPointCollection = new System.Windows.Input.StylusPointCollection(ePoint);
                                                        Stroke stk1 = new Stroke(newPointCollection);
                                                        ink1_Draw.DefaultDrawingAttributes = da1;
                                                        stk1.DrawingAttributes.Color = da1.Color;
                                                        // Segments cut from two-touch packets in two-pad
                                                        // mode also set FitToCurve, which smooths them into
                                                        // curves. The single-touch path leaves that
                                                        // attribute as it is.
                                                        stk1.DrawingAttributes.FitToCurve = true;
                                                        stk1.DrawingAttributes.Width = da1.Width;
                                                        if (da1.Height == MinPenWidth)
                                                        {
                                                            stk1.DrawingAttributes.Height = da1.Height;
                                                            stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                        }
                                                        else if (WidePen2Mode == true)
                                                        {
                                                            stk1.DrawingAttributes.Height = da1.Height;
                                                            stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                        }
                                                        else
                                                        {
                                                            stk1.DrawingAttributes.StylusTip = StylusTip.Rectangle;
                                                        }

                                                        stk1 = setStroke(stk1);
                                                        ink1_Draw.Strokes.Add(stk1);
                                                        src_eP_Buffer.Add(stk1);
                                                        // The same carry-over rule as the single-touch path:
                                                        // the first Pencounter points are removed and the
                                                        // rest start the next segment.
                                                        ePoint.RemoveRange(0, Pencounter);
                                                        #endregion
                                                    }
                                                }
                                                else
                                                {
                                                    #region one_point_EraserMode // erase 3+ strokes
                                                    // Eraser handling per touch is the same as with one
                                                    // touch, so two fingers on one half add two points
                                                    // to ePointEraser per packet.
                                                    ePointEraser.Add(new Point(Convert.ToDouble(fields[i]), Convert.ToDouble(fields[i + 1])));
                                                    if (ink1_Draw.Strokes.Count >= EraserCounterLimit)
                                                    {
                                                        if (ePointEraser.Count > 3)
                                                        {
                                                            // Create rectangle to use for hit testing.
                                                            Rect rect = new Rect(Convert.ToDouble(fields[i]) - 20, Convert.ToDouble(fields[i + 1]) - 20, 40, 40);
                                                            InkCanvas.SetLeft(img_Ink1, Convert.ToDouble(fields[i]) - 20);
                                                            InkCanvas.SetTop(img_Ink1, Convert.ToDouble(fields[i + 1]) - 20);
                                                            // Determine whether rectangle intersects with strokes.
                                                            ink1_Draw.Strokes.Erase(rect);
                                                            ePointEraser.RemoveRange(0, 3);
                                                        }
                                                    }
                                                    else if (ePointEraser.Count > 1)
                                                    {
                                                        Rect rect = new Rect(Convert.ToDouble(fields[i]) - 20, Convert.ToDouble(fields[i + 1]) - 20, 40, 40);
                                                        InkCanvas.SetLeft(img_Ink1, Convert.ToDouble(fields[i]) - 20);
                                                        InkCanvas.SetTop(img_Ink1, Convert.ToDouble(fields[i + 1]) - 20);
                                                        // Determine whether rectangle intersects with strokes.
                                                        ink1_Draw.Strokes.Erase(rect);
                                                        ePointEraser.Clear();
                                                    }
                                                    #endregion
                                                }
                                            }
                                            else if (VirtualDraw == false)
                                            {
                                                // Each touch in pad 1's control strip can call
                                                // CheckArea1, so one packet may call it twice if
                                                // both fingers are there.
                                                CheckArea1(Convert.ToInt32(fields[i]), Convert.ToInt32(fields[i + 1]));
                                            }
                                        }
                                        else
                                        {
                                            if (Convert.ToDouble(fields[i + 1]) <= DrawAreaHight - ControlHight)
                                            {
                                                VirtualDraw2 = true;
                                                if (ink2_Draw.EditingMode == InkCanvasEditingMode.Ink)
                                                {
                                                    // Pad 2 coordinates are shifted by half the screen
                                                    // width, as in the single-touch path.
                                                    ePoint2.Add(new Point(Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2, Convert.ToDouble(fields[i + 1])));
                                                    ePoint2Buffer.Add(new Point(Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2, Convert.ToDouble(fields[i + 1])));

                                                    InkCanvas.SetLeft(img_Ink2, Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2 - 5);
                                                    InkCanvas.SetTop(img_Ink2, Convert.ToDouble(fields[i + 1]) - 4);

                                                    if (ePoint2.Count > Pencounter)
                                                    {
                                                        newPointCollection = new System.Windows.Input.StylusPointCollection(ePoint2);
                                                        Stroke stk1 = new Stroke(newPointCollection);
                                                        ink2_Draw.DefaultDrawingAttributes = da2;
                                                        stk1.DrawingAttributes.Color = da2.Color;
                                                        // FitToCurve is set for pad 2's two-touch segments
                                                        // too.
                                                        stk1.DrawingAttributes.FitToCurve = true;
                                                        stk1.DrawingAttributes.Width = da2.Width;
                                                        if (da2.Height == MinPenWidth)
                                                        {
                                                            stk1.DrawingAttributes.Height = da2.Height;
                                                            stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                        }
                                                        else if (WidePen2Mode2 == true)
                                                        {
                                                            stk1.DrawingAttributes.Height = da2.Height;
                                                            stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                        }
                                                        else
                                                        {
                                                            stk1.DrawingAttributes.StylusTip = StylusTip.Rectangle;
                                                        }

                                                        stk1 = setStroke(stk1);
                                                        ink2_Draw.Strokes.Add(stk1);
                                                        src_eP2_Buffer.Add(stk1);
                                                        ePoint2.RemoveRange(0, Pencounter);
                                                    }
                                                }
                                                else
                                                {
                                                    #region one_point_EraserMode2 // erase 3+ strokes
                                                    // Eraser points for pad 2 are stored shifted into
                                                    // pad 2 coordinates.
                                                    ePointEraser2.Add(new Point(Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2, Convert.ToDouble(fields[i + 1])));
                                                    if (ink2_Draw.Strokes.Count >= EraserCounterLimit)
                                                    {
                                                        if (ePointEraser2.Count > 3)
                                                        {
                                                            // Create rectangle to use for hit testing.
                                                            Rect rect = new Rect(Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2 - 20,
                                                                   Convert.ToDouble(fields[i + 1]) - 20, 40, 40);
                                                            InkCanvas.SetLeft(img_Ink2, Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2 - 20);
                                                            InkCanvas.SetTop(img_Ink2, Convert.ToDouble(fields[i + 1]) - 20);
                                                            // Determine whether rectangle intersects with strokes.
                                                            ink2_Draw.Strokes.Erase(rect);
                                                            ePointEraser2.RemoveRange(0, 3);
                                                        }
                                                    }
                                                    else if (ePointEraser2.Count > 1)
                                                    {
                                                        Rect rect = new Rect(Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2 - 20, Convert.ToDouble(fields[i + 1]) - 20, 40, 40);
                                                        InkCanvas.SetLeft(img_Ink2, Convert.ToDouble(fields[i]) - SystemParameters.PrimaryScreenWidth / 2 - 20);
                                                        InkCanvas.SetTop(img_Ink2, Convert.ToDouble(fields[i + 1]) - 20);
                                                        // Determine whether rectangle intersects with strokes.
                                                        ink2_Draw.Strokes.Erase(rect);
                                                        ePointEraser2.Clear();
                                                    }
                                                    #endregion
                                                }
                                            }
                                            else if (VirtualDraw2 == false)
                                            {
                                                // CheckArea2 again receives unshifted screen
                                                // coordinates.
                                                CheckArea2(Convert.ToInt32(fields[i]), Convert.ToInt32(fields[i + 1]));
                                            }
                                        }
                                    }
                                }
                                #endregion
                                else
                                {
                                    #region One Ink Pad
                                    // One-pad mode, two touches. If single-touch tracking was
                                    // active and a stroke is in progress, the single stroke is
                                    // ended and split between the two fingers.
                                    if (onePoint == true)
                                    {
                                        if (VirtualDraw == true || VirtualDraw2 == true)
                                        {
                                            if (DebugMode == true)
                                            {
                                                frmCheck.list_eP.Items.Insert(0, "One change Two-Pen");
                                                frmCheck.list_eP2.Items.Insert(0, "One change Two-Pen");
                                            }
                                            // Clearing onePoint makes this switch run once. It is
                                            // set again by the single-touch path when the second
                                            // finger lifts.
                                            onePoint = false;
                                            // The last points are saved, then both live lists are
                                            // flushed into buffers, drawn, and cleared, as in the
                                            // opposite switch.
                                            save_ePoint_lastPoint();
                                            save_ePoint2_lastPoint();
                                            if (ePoint.Count > 0)
                                            {
                                                for (var i = 0; i < ePoint.Count; i++)
                                                {
                                                    ePointBuffer.Add(ePoint[i]);
                                                }
                                            }

                                            if (ePoint2.Count > 0)
                                            {
                                                for (var u = 0; u < ePoint2.Count; u++)
                                                {
                                                    ePoint2Buffer.Add(ePoint2[u]);
                                                }
                                            }

                                            if (ePointBuffer.Count > 0)
                                            {
                                                ePBuffer_Draw();
                                            }

                                            if (ePoint2Buffer.Count > 0)
                                            {
                                                eP2Buffer_Draw();
                                            }

                                            ePoint.Clear();
                                            ePoint2.Clear();
                                            ePointBuffer.Clear();
                                            ePoint2Buffer.Clear();
                                            src_eP_Buffer.Clear();
                                            src_eP2_Buffer.Clear();
                                            // The two touches are read as doubles here, so unlike
                                            // the single-touch switch, fractional coordinates
                                            // parse.
                                            Point thisPointA = new Point(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2]));
                                            Point thisPointB = new Point(Convert.ToDouble(fields[3]), Convert.ToDouble(fields[4]));
                                            // Both distances are measured to ePoint_lastPoint
                                            // only, the end of the single stroke being continued.
                                            double PointEndDistanceA = Math.Sqrt(Math.Pow(thisPointA.X - ePoint_lastPoint.X, 2) + Math.Pow(thisPointA.Y - ePoint_lastPoint.Y, 2));
                                            double PointEndDistanceB = Math.Sqrt(Math.Pow(thisPointB.X - ePoint_lastPoint.X, 2) + Math.Pow(thisPointB.Y - ePoint_lastPoint.Y, 2));
                                            // The touch closer to the old end continues it. If
                                            // that touch is the left one it goes into ePoint, and
                                            // if it is the right one it goes into ePoint2,
                                            // matching the midpoint split used below.
                                            if (thisPointA.X > thisPointB.X)
                                            {
                                                if (PointEndDistanceA > PointEndDistanceB)
                                                {
                                                    // Here A is right of B and B is closer, so B is the
                                                    // left finger and ePoint gets the old end then B, if
                                                    // B is within 60 on both axes.
                                                    if (Math.Abs(thisPointB.X - ePoint_lastPoint.X) < 60 && Math.Abs(thisPointB.Y - ePoint_lastPoint.Y) < 60)
                                                    {
                                                        ePoint.Add(ePoint_lastPoint);
                                                        ePoint.Add(thisPointB);
                                                        if (DebugMode == true)
                                                        {
                                                            frmCheck.list_eP.Items.Insert(0, "eP1 insert (" + ePoint_lastPoint.X + "," + ePoint_lastPoint.Y + ") && (" + thisPointB.X + "," + thisPointB.Y + ")");
                                                            frmCheck.list_eP2.Items.Insert(0, "Null");
                                                        }
                                                    }

                                                    drawSurplusStroke();
                                                }
                                                else if (PointEndDistanceA < PointEndDistanceB)
                                                {
                                                    if (Math.Abs(thisPointA.X - ePoint_lastPoint.X) < 60 && Math.Abs(thisPointA.Y - ePoint_lastPoint.Y) < 60)
                                                    {
                                                        // A is right of B and closer, so the stroke
                                                        // continues on the right through ePoint2.
                                                        ePoint2.Add(ePoint_lastPoint);
                                                        ePoint2.Add(thisPointA);
                                                        if (DebugMode == true)
                                                        {
                                                            frmCheck.list_eP.Items.Insert(0, "No insert");
                                                            frmCheck.list_eP2.Items.Insert(0, "eP2 insert (" + ePoint_lastPoint.X + "," + ePoint_lastPoint.Y + ") && (" + thisPointA.X + "," + thisPointA.Y + ")");
                                                        }
                                                    }

                                                    drawSurplusStroke();
                                                }
                                            }
                                            else if (thisPointA.X < thisPointB.X)
                                            {
                                                // A is left of B. If B is closer, B is the right
                                                // finger and feeds ePoint2.
                                                if (PointEndDistanceA > PointEndDistanceB)
                                                {
                                                    if (Math.Abs(thisPointB.X - ePoint_lastPoint.X) < 60 && Math.Abs(thisPointB.Y - ePoint_lastPoint.Y) < 60)
                                                    {
                                                        ePoint2.Add(ePoint_lastPoint);
                                                        ePoint2.Add(thisPointB);
                                                        if (DebugMode == true)
                                                        {
                                                            frmCheck.list_eP.Items.Insert(0, "No insert");
                                                            frmCheck.list_eP2.Items.Insert(0, "eP2 insert (" + ePoint_lastPoint.X + "," + ePoint_lastPoint.Y + ") && (" + thisPointB.X + "," + thisPointB.Y + ")");
                                                        }
                                                    }

                                                    drawSurplusStroke();
                                                }
                                                else if (PointEndDistanceA < PointEndDistanceB)
                                                {
                                                    // A is left and closer, so ePoint continues the
                                                    // stroke. Equal x values or equal distances match no
                                                    // branch, and then no bridge is drawn and
                                                    // drawSurplusStroke is not called.
                                                    if (Math.Abs(thisPointA.X - ePoint_lastPoint.X) < 60 && Math.Abs(thisPointA.Y - ePoint_lastPoint.Y) < 60)
                                                    {
                                                        ePoint.Add(ePoint_lastPoint);
                                                        ePoint.Add(thisPointA);
                                                        if (DebugMode == true)
                                                        {
                                                            frmCheck.list_eP.Items.Insert(0, "eP1 insert (" + ePoint_lastPoint.X + "," + ePoint_lastPoint.Y + ") && (" + thisPointA.X + "," + thisPointA.Y + ")");
                                                            frmCheck.list_eP2.Items.Insert(0, "No insert");
                                                        }
                                                    }

                                                    drawSurplusStroke();
                                                }
                                            }

                                            // Both last points are saved once the bridge points
                                            // are in place.
                                            save_ePoint_lastPoint();
                                            save_ePoint2_lastPoint();
                                        }
                                    }
                                    // The signed x gap decides the split. halfXGap is half of
                                    // that gap.
                                    double xGap = Convert.ToDouble(fields[1]) - Convert.ToDouble(fields[3]);
                                    // halfXGap is always positive, since it is taken from the
                                    // absolute gap, so the midpoint is found by adding it to the
                                    // smaller x.
                                    double halfXGap = Math.Abs(xGap) / 2;
                                    // yGap is an absolute value, while xGap keeps its sign for the
                                    // side test. touchDistance combines both, so for touches at
                                    // (400,200) and (1000,250) it is about 602.1.
                                    double yGap = Math.Abs(Convert.ToDouble(fields[2]) - Convert.ToDouble(fields[4]));
                                    double touchDistance = Math.Sqrt(Math.Pow(xGap, 2) + Math.Pow(yGap, 2));
                                    // midpointX stays 0 if the conversion below throws. Then no
                                    // touch has x < 0, and every touch with x > 0 and enough
                                    // separation goes to ePoint2.
                                    int midpointX = 0;
                                    try
                                    {
                                        // The split, midpointX, lies halfway between the two touches.
                                        // For touches at x = 400 and x = 1000, the gap is -600,
                                        // half of it is 300, and the midpoint is 400 + 300 = 700.
                                        // Touches left of 700 feed ePoint and touches right of it
                                        // feed ePoint2.
                                        if (xGap < 0)
                                        {
                                            midpointX = Convert.ToInt32(fields[1]) + Convert.ToInt32(halfXGap);
                                        }
                                        else if (xGap > 0)
                                        {
                                            // Here the second touch is the left one. Touches at x
                                            // = 1000 and x = 400 give xGap 600 and half 300, so
                                            // the midpoint is again 400 + 300 = 700.
                                            midpointX = Convert.ToInt32(fields[3]) + Convert.ToInt32(halfXGap);
                                        }
                                        else
                                        {
                                            // When both touches share an x, the midpoint is that
                                            // x. Neither touch is then strictly left or right of
                                            // it, and the loop below adds no points.
                                            midpointX = Convert.ToInt32(fields[1]);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A non-integer coordinate makes Convert.ToInt32 throw.
                                        // The exception text is shown in a message box and
                                        // handling continues with midpointX at 0.
                                        System.Windows.MessageBox.Show(ex.ToString());
                                    }

                                    // && binds tighter than ||, so this reads as: both gaps under
                                    // twoPointsDistance, or either touch below the draw area. Two
                                    // touches that close together, or any touch in the control
                                    // strip, end both strokes.
                                    if (Math.Abs(xGap) < twoPointsDistance && Math.Abs(yGap) < twoPointsDistance || ((Convert.ToDouble(fields[2]) > DrawAreaHight - ControlHight) || (Convert.ToDouble(fields[4]) > DrawAreaHight - ControlHight)))
                                    {
                                        // Ending both strokes flushes each live list into its
                                        // buffer and draws any buffer with content.
                                        if (ePoint.Count > 0)
                                        {
                                            for (var i = 0; i < ePoint.Count; i++)
                                            {
                                                ePointBuffer.Add(ePoint[i]);
                                            }
                                        }

                                        if (ePoint2.Count > 0)
                                        {
                                            for (var u = 0; u < ePoint2.Count; u++)
                                            {
                                                ePoint2Buffer.Add(ePoint2[u]);
                                            }
                                        }

                                        if (ePointBuffer.Count > 0)
                                        {
                                            ePBuffer_Draw();
                                        }

                                        if (ePoint2Buffer.Count > 0)
                                        {
                                            eP2Buffer_Draw();
                                        }

                                        ePoint.Clear();
                                        ePoint2.Clear();
                                        ePointBuffer.Clear();
                                        ePoint2Buffer.Clear();
                                        src_eP_Buffer.Clear();
                                        src_eP2_Buffer.Clear();

                                        // Both flags are reset, so later control-strip touches can
                                        // reach CheckArea3 again without waiting for 0x8008.
                                        VirtualDraw = VirtualDraw2 = false;
                                    }
                                    else
                                    {
                                        // Each touch is assigned by its side of midpointX. Touches
                                        // less than twoPointsDistance apart overall are skipped,
                                        // although the branch above already caught most of them.
                                        for (var u = 1; u < Convert.ToInt32(fields[0]) * 2; u += 2)
                                        {
                                            // The comparison is strict, so a touch exactly on
                                            // midpointX is dropped for this packet.
                                            if (Convert.ToDouble(fields[u]) < midpointX && touchDistance > twoPointsDistance)
                                            {
                                                if (Convert.ToDouble(fields[u + 1]) <= DrawAreaHight - ControlHight)
                                                {
                                                    // The left finger always feeds pad 1's lists and
                                                    // ink1_Draw, even though both fingers share one
                                                    // surface in this mode.
                                                    VirtualDraw = true;
                                                    if (ink1_Draw.EditingMode == InkCanvasEditingMode.Ink)
                                                    {
                                                        // Coordinates are raw screen values. No half-width
                                                        // shift is applied in one-pad mode.
                                                        ePoint.Add(new Point(Convert.ToDouble(fields[u]), Convert.ToDouble(fields[u + 1])));
                                                        ePoint_lastPoint = new Point(Convert.ToDouble(fields[u]), Convert.ToDouble(fields[u + 1]));
                                                        ePointBuffer.Add(new Point(Convert.ToDouble(fields[u]), Convert.ToDouble(fields[u + 1])));
                                                        if (DebugMode == true)
                                                        {
                                                            // The debug line prints both raw pairs from the
                                                            // packet, whichever touch u is on.
                                                            frmCheck.list_eP.Items.Insert(0, dataCount + ". Two Pen : (" + Convert.ToDouble(fields[1]) + " , " + Convert.ToDouble(fields[2]) + ")");
                                                            frmCheck.list_eP2.Items.Insert(0, dataCount + ". Two Pen : (" + Convert.ToDouble(fields[3]) + " , " + Convert.ToDouble(fields[4]) + ")");
                                                        }

                                                        // Swap check: the tracking may have given the left
                                                        // finger's point to the other finger's stroke. It
                                                        // runs only while the two touches are within
                                                        // twoPointsDistance in x.
                                                        if (ePoint.Count > 1)
                                                        {
                                                            var index_ePoint = ePoint.Count;
                                                            if (Math.Abs(xGap) <= twoPointsDistance)
                                                            {
                                                                // The newest step must be small in x, under 2.5
                                                                // times twoPointsDistance, but large in y, over
                                                                // twoPointsDistance. If twoPointsDistance were 40, a
                                                                // step of 30 in x and 80 in y would count as a swap.
                                                                if (Math.Abs(ePoint[index_ePoint - 1].X - ePoint[index_ePoint - 2].X) < twoPointsDistance * 2.5)
                                                                {
                                                                    if (Math.Abs(ePoint[index_ePoint - 1].Y - ePoint[index_ePoint - 2].Y) > twoPointsDistance)
                                                                    {
                                                                        // The newest point and the one before it are kept so
                                                                        // they can be reattached to the opposite strokes
                                                                        // below.
                                                                        Point swappedPoint = ePoint[index_ePoint - 1];
                                                                        Point previousPoint = ePoint[index_ePoint - 2];
                                                                        // The swapped point is removed from the live list
                                                                        // and from the buffer tail, since it was added to
                                                                        // both just above.
                                                                        ePoint.RemoveAt(index_ePoint - 1);
                                                                        ePointBuffer.RemoveAt(ePointBuffer.Count - 1);
                                                                        // The last points are saved before the lists are
                                                                        // flushed and cleared. The 60-box checks below read
                                                                        // the saved values.
                                                                        save_ePoint_lastPoint();
                                                                        save_ePoint2_lastPoint();

                                                                        // Both strokes, without the swapped point, are
                                                                        // flushed and drawn.
                                                                        if (ePoint.Count > 0)
                                                                        {
                                                                            for (var i = 0; i < ePoint.Count; i++)
                                                                            {
                                                                                ePointBuffer.Add(ePoint[i]);
                                                                            }
                                                                        }

                                                                        if (ePoint2.Count > 0)
                                                                        {
                                                                            for (var u2 = 0; u2 < ePoint2.Count; u2++)
                                                                            {
                                                                                ePoint2Buffer.Add(ePoint2[u2]);
                                                                            }
                                                                        }

                                                                        if (ePointBuffer.Count > 0)
                                                                        {
                                                                            ePBuffer_Draw();
                                                                        }

                                                                        if (ePoint2Buffer.Count > 0)
                                                                        {
                                                                            eP2Buffer_Draw();
                                                                        }

                                                                        // Clearing everything leaves only the bridge points
                                                                        // added next.
                                                                        ePoint.Clear();
                                                                        ePoint2.Clear();
                                                                        ePointBuffer.Clear();
                                                                        ePoint2Buffer.Clear();
                                                                        src_eP_Buffer.Clear();
                                                                        src_eP2_Buffer.Clear();
                                                                        // The swapped point is joined to the other finger's
                                                                        // end in ePoint, if it lies within 60 of that end on
                                                                        // both axes.
                                                                        if (Math.Abs(swappedPoint.X - ePoint2_lastPoint.X) < 60 && Math.Abs(swappedPoint.Y - ePoint2_lastPoint.Y) < 60)
                                                                        {
                                                                            ePoint.Add(swappedPoint);
                                                                            ePoint.Add(ePoint2_lastPoint);
                                                                        }

                                                                        // The previous point is joined to this list's own
                                                                        // end, but in ePoint2, which moves that stroke onto
                                                                        // the other finger.
                                                                        if (Math.Abs(previousPoint.X - ePoint_lastPoint.X) < 60 && Math.Abs(previousPoint.Y - ePoint_lastPoint.Y) < 60)
                                                                        {
                                                                            ePoint2.Add(ePoint_lastPoint);
                                                                            ePoint2.Add(previousPoint);
                                                                        }

                                                                        // The last points are saved again so they reflect
                                                                        // the crossed bridges, and then drawSurplusStroke is
                                                                        // called.
                                                                        save_ePoint_lastPoint();
                                                                        save_ePoint2_lastPoint();
                                                                        drawSurplusStroke();
                                                                        // The bridge points are also copied into the
                                                                        // buffers, so a later buffer draw includes them.
                                                                        if (ePoint.Count > 0)
                                                                        {
                                                                            for (var i = 0; i < ePoint.Count; i++)
                                                                            {
                                                                                ePointBuffer.Add(ePoint[i]);
                                                                            }
                                                                        }

                                                                        if (ePoint2.Count > 0)
                                                                        {
                                                                            for (var u2 = 0; u2 < ePoint2.Count; u2++)
                                                                            {
                                                                                ePoint2Buffer.Add(ePoint2[u2]);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // Same jump test as single-touch mode, but the bar
                                                        // is arrayPointDistance itself, without the extra
                                                        // 100, since two close fingers make large steps more
                                                        // likely to be a mix-up.
                                                        if (ePoint.Count > 1)
                                                        {
                                                            var index_ePoint = ePoint.Count;
                                                            // If arrayPointDistance were 20, a step of 25 on
                                                            // either axis would restart the stroke here, while
                                                            // single-touch mode would still accept it.
                                                            if (Math.Abs(ePoint[index_ePoint - 1].X - ePoint[index_ePoint - 2].X) > arrayPointDistance || Math.Abs(ePoint[index_ePoint - 1].Y - ePoint[index_ePoint - 2].Y) > arrayPointDistance)
                                                            {
                                                                Point jumpedPoint = ePoint[index_ePoint - 1];
                                                                ePoint.RemoveAt(index_ePoint - 1);
                                                                // The last point falls back to the point before the
                                                                // jump, and the buffer tail added for the jumped
                                                                // point is removed.
                                                                ePoint_lastPoint = ePoint[ePoint.Count - 1];
                                                                ePointBuffer.RemoveAt(ePointBuffer.Count - 1);

                                                                // draw correct surplus strokes
                                                                if (ePoint.Count > 0)
                                                                {
                                                                    for (var i = 0; i < ePoint.Count; i++)
                                                                    {
                                                                        ePointBuffer.Add(ePoint[i]);
                                                                    }
                                                                }

                                                                if (ePointBuffer.Count > 0)
                                                                {
                                                                    ePBuffer_Draw();
                                                                }

                                                                // draw data restart
                                                                ePoint.Clear();
                                                                // Pad 2's live and buffered points are cleared
                                                                // without eP2Buffer_Draw being called, and only pad
                                                                // 1's stroke is drawn before the restart.
                                                                ePoint2.Clear();
                                                                ePointBuffer.Clear();
                                                                ePoint2Buffer.Clear();
                                                                src_eP_Buffer.Clear();
                                                                src_eP2_Buffer.Clear();
                                                                // The new pad 1 stroke starts at the jumped point.
                                                                ePoint.Add(jumpedPoint);
                                                                ePoint_lastPoint = jumpedPoint;
                                                                ePointBuffer.Add(jumpedPoint);
                                                                if (DebugMode == true)
                                                                {
                                                                    frmCheck.list_eP.Items.Insert(0, "ep1 points array >30 - remove && restart (" + jumpedPoint.X + "," + jumpedPoint.Y + ")");
                                                                    frmCheck.list_eP2.Items.Insert(0, "Null");
                                                                }
                                                            }
                                                        }
                                                        // A segment is cut for pad 1. Unlike the two-pad
                                                        // path, FitToCurve is not set here.
                                                        if (ePoint.Count > Pencounter)
                                                        {
                                                            #region Draw Strokes to Buffer
                                                            newPointCollection = new System.Windows.Input.StylusPointCollection(ePoint);
                                                            Stroke stk1 = new Stroke(newPointCollection);
                                                            ink1_Draw.DefaultDrawingAttributes = da1;
                                                            stk1.DrawingAttributes.Color = da1.Color;
                                                            stk1.DrawingAttributes.Width = da1.Width;
                                                            if (da1.Height == MinPenWidth)
                                                            {
                                                                stk1.DrawingAttributes.Height = da1.Height;
                                                                stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                            }
                                                            else if (WidePen2Mode == true)
                                                            {
                                                                stk1.DrawingAttributes.Height = da1.Height;
                                                                stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                            }
                                                            else
                                                            {
                                                                stk1.DrawingAttributes.StylusTip = StylusTip.Rectangle;
                                                            }

                                                            stk1 = setStroke(stk1);
                                                            ink1_Draw.Strokes.Add(stk1);
                                                            src_eP_Buffer.Add(stk1);
                                                            // Only the newest point survives, as in single-touch
                                                            // mode, so segments join end to start.
                                                            ePoint.RemoveRange(0, ePoint.Count - 1);
                                                            #endregion
                                                        }
                                                    }
                                                }
                                                else if (VirtualDraw == false && VirtualDraw2 == false)
                                                {
                                                    // A touch in the control strip on either side
                                                    // reaches CheckArea3 only while neither stroke is in
                                                    // progress.
                                                    CheckArea3(Convert.ToInt32(fields[u]), Convert.ToInt32(fields[u + 1]));
                                                }
                                            }
                                            else if (Convert.ToDouble(fields[u]) > midpointX && touchDistance > twoPointsDistance)
                                            {
                                                // Right of the midpoint: the same flow for ePoint2,
                                                // ink2_Draw and da2.
                                                if (Convert.ToDouble(fields[u + 1]) <= DrawAreaHight - ControlHight)
                                                {
                                                    VirtualDraw2 = true;
                                                    if (ink2_Draw.EditingMode == InkCanvasEditingMode.Ink)
                                                    {
                                                        // ePoint2 gets raw screen x here, while two-pad mode
                                                        // shifts it by half the screen width.
                                                        ePoint2.Add(new Point(Convert.ToDouble(fields[u]), Convert.ToDouble(fields[u + 1])));
                                                        ePoint2_lastPoint = new Point(Convert.ToDouble(fields[u]), Convert.ToDouble(fields[u + 1]));
                                                        ePoint2Buffer.Add(new Point(Convert.ToDouble(fields[u]), Convert.ToDouble(fields[u + 1])));
                                                        // Unlike the left side, no debug line is written for
                                                        // the right finger before these checks.
                                                        if (ePoint2.Count > 1)
                                                        {
                                                            var index_ePoint2 = ePoint2.Count;
                                                            // The swap test mirrors the left side, using the
                                                            // last two points of ePoint2.
                                                            if (Math.Abs(xGap) <= twoPointsDistance)
                                                            {
                                                                if (Math.Abs(ePoint2[index_ePoint2 - 1].X - ePoint2[index_ePoint2 - 2].X) < twoPointsDistance * 2.5)
                                                                {
                                                                    if (Math.Abs(ePoint2[index_ePoint2 - 1].Y - ePoint2[index_ePoint2 - 2].Y) > twoPointsDistance)
                                                                    {
                                                                        // The newest and previous points of ePoint2 are held
                                                                        // for reattachment, and the newest is removed from
                                                                        // the list and the buffer tail.
                                                                        Point swappedPoint = ePoint2[index_ePoint2 - 1];
                                                                        Point previousPoint = ePoint2[index_ePoint2 - 2];
                                                                        ePoint2.RemoveAt(index_ePoint2 - 1);
                                                                        ePoint2Buffer.RemoveAt(ePoint2Buffer.Count - 1);
                                                                        save_ePoint_lastPoint();
                                                                        save_ePoint2_lastPoint();

                                                                        if (ePoint.Count > 0)
                                                                        {
                                                                            for (var i = 0; i < ePoint.Count; i++)
                                                                            {
                                                                                ePointBuffer.Add(ePoint[i]);
                                                                            }
                                                                        }

                                                                        if (ePoint2.Count > 0)
                                                                        {
                                                                            for (var u2 = 0; u2 < ePoint2.Count; u2++)
                                                                            {
                                                                                ePoint2Buffer.Add(ePoint2[u2]);
                                                                            }
                                                                        }

                                                                        if (ePointBuffer.Count > 0)
                                                                        {
                                                                            ePBuffer_Draw();
                                                                        }

                                                                        if (ePoint2Buffer.Count > 0)
                                                                        {
                                                                            eP2Buffer_Draw();
                                                                        }

                                                                        ePoint.Clear();
                                                                        ePoint2.Clear();
                                                                        ePointBuffer.Clear();
                                                                        ePoint2Buffer.Clear();
                                                                        src_eP_Buffer.Clear();
                                                                        src_eP2_Buffer.Clear();
                                                                        // Crossed bridges are built as on the left: the
                                                                        // swapped point joins ePoint_lastPoint in ePoint2,
                                                                        // and the previous point joins ePoint2_lastPoint in
                                                                        // ePoint.
                                                                        if (Math.Abs(swappedPoint.X - ePoint_lastPoint.X) < 60 && Math.Abs(swappedPoint.Y - ePoint_lastPoint.Y) < 60)
                                                                        {
                                                                            ePoint2.Add(swappedPoint);
                                                                            ePoint2.Add(ePoint_lastPoint);
                                                                        }

                                                                        // The previous point is joined with pad 2's end but
                                                                        // added to ePoint, moving that stroke onto the left
                                                                        // finger.
                                                                        if (Math.Abs(previousPoint.X - ePoint2_lastPoint.X) < 60 && Math.Abs(previousPoint.Y - ePoint2_lastPoint.Y) < 60)
                                                                        {
                                                                            ePoint.Add(ePoint2_lastPoint);
                                                                            ePoint.Add(previousPoint);
                                                                        }

                                                                        // The last points are saved again, drawSurplusStroke
                                                                        // is called, and the bridge points are copied into
                                                                        // the buffers.
                                                                        save_ePoint_lastPoint();
                                                                        save_ePoint2_lastPoint();
                                                                        drawSurplusStroke();
                                                                        if (ePoint.Count > 0)
                                                                        {
                                                                            for (var i = 0; i < ePoint.Count; i++)
                                                                            {
                                                                                ePointBuffer.Add(ePoint[i]);
                                                                            }
                                                                        }

                                                                        if (ePoint2.Count > 0)
                                                                        {
                                                                            for (var u2 = 0; u2 < ePoint2.Count; u2++)
                                                                            {
                                                                                ePoint2Buffer.Add(ePoint2[u2]);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // The jump test for the right finger uses the same
                                                        // arrayPointDistance bar as the left.
                                                        if (ePoint2.Count > 1)
                                                        {
                                                            var index_ePoint2 = ePoint2.Count;
                                                            if (Math.Abs(ePoint2[index_ePoint2 - 1].X - ePoint2[index_ePoint2 - 2].X) > arrayPointDistance || Math.Abs(ePoint2[index_ePoint2 - 1].Y - ePoint2[index_ePoint2 - 2].Y) > arrayPointDistance)
                                                            {
                                                                Point jumpedPoint = ePoint2[index_ePoint2 - 1];
                                                                ePoint2.RemoveAt(index_ePoint2 - 1);
                                                                // The last point falls back to the point before the
                                                                // jump, and the buffer tail is removed, as on the
                                                                // left.
                                                                ePoint2_lastPoint = ePoint2[ePoint2.Count - 1];
                                                                ePoint2Buffer.RemoveAt(ePoint2Buffer.Count - 1);

                                                                // draw correct surplus strokes
                                                                if (ePoint2.Count > 0)
                                                                {
                                                                    for (var u2 = 0; u2 < ePoint2.Count; u2++)
                                                                    {
                                                                        ePoint2Buffer.Add(ePoint2[u2]);
                                                                    }
                                                                }

                                                                // Only pad 2's buffer is drawn before everything is
                                                                // cleared. ePoint and its buffer are emptied without
                                                                // ePBuffer_Draw.
                                                                if (ePoint2Buffer.Count > 0)
                                                                {
                                                                    eP2Buffer_Draw();
                                                                }

                                                                // draw data restart
                                                                ePoint.Clear();
                                                                ePoint2.Clear();
                                                                ePointBuffer.Clear();
                                                                ePoint2Buffer.Clear();
                                                                src_eP_Buffer.Clear();
                                                                src_eP2_Buffer.Clear();
                                                                // The new pad 2 stroke starts at the jumped point.
                                                                ePoint2.Add(jumpedPoint);
                                                                ePoint2_lastPoint = jumpedPoint;
                                                                ePoint2Buffer.Add(jumpedPoint);
                                                                if (DebugMode == true)
                                                                {
                                                                    frmCheck.list_eP.Items.Insert(0, "Null");
                                                                    frmCheck.list_eP2.Items.Insert(0, "ep2 points array >30 - remove && restart (" + jumpedPoint.X + "," + jumpedPoint.Y + ")");
                                                                }
                                                            }
                                                        }

                                                        // A segment for ink2_Draw is cut when ePoint2
                                                        // exceeds Pencounter, and all points but the last
                                                        // are then dropped.
                                                        if (ePoint2.Count > Pencounter)
                                                        {
                                                            #region Draw Strokes to Buffer
                                                            newPointCollection = new System.Windows.Input.StylusPointCollection(ePoint2);
                                                            Stroke stk1 = new Stroke(newPointCollection);
                                                            ink2_Draw.DefaultDrawingAttributes = da2;
                                                            stk1.DrawingAttributes.Color = da2.Color;
                                                            stk1.DrawingAttributes.Width = da2.Width;
                                                            if (da2.Height == MinPenWidth)
                                                            {
                                                                stk1.DrawingAttributes.Height = da2.Height;
                                                                stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                            }
                                                            else if (WidePen2Mode2 == true)
                                                            {
                                                                stk1.DrawingAttributes.Height = da2.Height;
                                                                stk1.DrawingAttributes.StylusTip = StylusTip.Ellipse;
                                                            }
                                                            else
                                                            {
                                                                stk1.DrawingAttributes.StylusTip = StylusTip.Rectangle;
                                                            }

                                                            stk1 = setStroke(stk1);
                                                            ink2_Draw.Strokes.Add(stk1);
                                                            src_eP2_Buffer.Add(stk1);
                                                            ePoint2.RemoveRange(0, ePoint2.Count - 1);
                                                            #endregion
                                                        }
                                                    }
                                                }
                                                else if (VirtualDraw == false && VirtualDraw2 == false)
                                                {
                                                    // A control-strip touch on the right side also goes
                                                    // to CheckArea3, under the same both-flags-false
                                                    // rule.
                                                    CheckArea3(Convert.ToInt32(fields[u]), Convert.ToInt32(fields[u + 1]));
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                            #endregion

                            // dataCount counts handled packets and numbers the debug lines. It is
                            // skipped when the packet throws or is empty.
                            dataCount++;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // The empty catch above drops the rest of a packet at the first exception. Any
                    // lists already changed before the throw keep their changes.
                    break;
                #endregion
                #region InkBuffer
                // Message 0x8004 loads strokes from an ISF file in Docfile and adds them to
                // ink1_Draw. The file is then deleted so the same strokes are not added twice.
                case 0x8004: ////Receive data from another application
                    // FileMode.Open requires the file to exist. This case has no try, so a missing
                    // or unreadable file raises an exception out of the hook.
                    using (System.IO.FileStream buffstream = new System.IO.FileStream(Docfile + "\\TwoPeninkbufferEXT.isf", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // The StrokeCollection(Stream) constructor reads Ink Serialized Format,
                        // the format InkCanvas strokes are saved in.
                        StrokeCollection strBuffstream = new StrokeCollection(buffstream);
                        ink1_Draw.Strokes.Add(strBuffstream);
                        // The stream is closed before the delete, so the file is no longer held
                        // open when File.Delete runs. The using block then disposes an already
                        // closed stream.
                        buffstream.Close();
                        // The existence check guards the delete, although the open above already
                        // required the file.
                        if (System.IO.File.Exists(Docfile + "\\TwoPeninkbufferEXT.isf"))
                        {
                            System.IO.File.Delete(Docfile + "\\TwoPeninkbufferEXT.isf");
                        }
                    }

                    break;
                #endregion
                case 0x8009:
                    // Message 0x8009 runs the same code as the exit button, with null sender and
                    // arguments.
                    ink1Exit_Click(null, null);
                    break;
                // Message 0x8008 ends the current touch. Both live lists are flushed into their
                // buffers, and each buffer with content is drawn.
                case 0x8008:
                    if (ePoint.Count > 0)
                    {
                        for (var i = 0; i < ePoint.Count; i++)
                        {
                            ePointBuffer.Add(ePoint[i]);
                        }
                    }

                    if (ePoint2.Count > 0)
                    {
                        for (var u = 0; u < ePoint2.Count; u++)
                        {
                            ePoint2Buffer.Add(ePoint2[u]);
                        }
                    }

                    // The buffers are drawn in full here but not cleared, so what happens to them
                    // next rests with ePBuffer_Draw and eP2Buffer_Draw.
                    if (ePointBuffer.Count > 0)
                    {
                        ePBuffer_Draw();
                    }

                    if (ePoint2Buffer.Count > 0)
                    {
                        eP2Buffer_Draw();
                    }

                    // The live points are finished too, so the next touch does not join this one.
                    ePoint.Clear();
                    ePoint2.Clear();

                    // Only pad 1's eraser list is emptied. ePointEraser2 keeps its points into the
                    // next touch.
                    if (ePointEraser.Count > 0)
                    {
                        ePointEraser.Clear();
                    }

                    // Resetting both flags lets the next touch in a control strip reach
                    // CheckArea1, CheckArea2 or CheckArea3 again.
                    VirtualDraw = false;
                    VirtualDraw2 = false;
                    break;
            }
            // Zero is returned for every message, and with handled left false, WPF still processes
            // each one further.
            return IntPtr.Zero;
        }
    }

}
