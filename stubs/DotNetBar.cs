// Stand-in for DevComponents DotNetBar (LabelX, ButtonX, ButtonItem), which NuGet does not serve:
// only the members that frmMain calls, on the standard WinForms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }

    public enum eButtonColor { OrangeWithBackground }

    public enum eDotNetBarStyle { StyleManagerControlled }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }

    public class RoundRectangleShapeDescriptor
    {
        public RoundRectangleShapeDescriptor(int cornerSize)
        {
            CornerSize = cornerSize;
        }

        public int CornerSize { get; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>
        /// Chữ đậm hay không
        /// </summary>
        public bool FontBold
        {
            get { return Font.Bold; }
            // The new Font replaces the old one, which this stub never disposes.
            set { Font = new Font(Font, value ? Font.Style | FontStyle.Bold : Font.Style & ~FontStyle.Bold); }
        }

        /// <summary>
        /// Chữ một dòng, giữa theo chiều dọc, như LabelX
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
        }
    }

    public class BaseItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public event EventHandler Click;

        public void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonItem : BaseItem
    {
        public Icon Icon { get; set; }
    }

    public class ButtonX : Button
    {
        private const int arrowWidth = 18;
        private ContextMenuStrip subItemsMenu;
        private bool arrowPressed;

        /// <summary>
        /// ColorTable, Shape and Style are only stored and never change the painting here, unlike
        /// DotNetBar, where they set the button's colours, rounded corners and look.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public RoundRectangleShapeDescriptor Shape { get; set; }
        public bool SplitButton { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public List<BaseItem> SubItems { get; } = new List<BaseItem>();

        /// <summary>
        /// Nhấn phần mũi tên của split button thì mở menu các SubItems, phần còn lại là Click của nút
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (SplitButton && e.X >= Width - arrowWidth)
            {
                subItemsMenu = new ContextMenuStrip();
                foreach (ButtonItem item in SubItems)
                {
                    subItemsMenu.Items.Add(item.Text, item.Icon?.ToBitmap(), (s, a) => item.RaiseClick());
                }
                subItemsMenu.Show(this, new Point(0, Height));
                arrowPressed = true;
                return;
            }
            arrowPressed = false;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Nhấn phần mũi tên chỉ mở menu, không Click nút
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (arrowPressed)
            {
                arrowPressed = false;
                return;
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Vẽ nút, chữ một dòng ở giữa, và mũi tên khi là split button
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, !Enabled ? PushButtonState.Disabled : Capture ? PushButtonState.Pressed : PushButtonState.Normal);
            int x = SplitButton ? Width - arrowWidth : Width;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, 0, x, Height), Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.SingleLine | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (SplitButton)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
                e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new[] {
                    new Point(x + 5, Height / 2 - 2), new Point(x + 13, Height / 2 - 2), new Point(x + 9, Height / 2 + 2) });
            }
        }
    }
}
