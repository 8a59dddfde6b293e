using System.Drawing;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
    /// <summary>
    /// Drop-down that hosts one control, such as a list or a calendar, below the control that opens
    /// it. The hosted control's Parent is the popup.
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        private readonly ToolStripControlHost _host;

        public Popup(Control content)
        {
            AutoSize = false;
            Padding = Padding.Empty;
            _host = new ToolStripControlHost(content);
            _host.AutoSize = false;
            _host.Margin = Padding.Empty;
            _host.Padding = Padding.Empty;
            _host.ControlAlign = ContentAlignment.TopLeft;
            Items.Add(_host);
            Size = content.Size;
        }

        /// <summary>
        /// Kept for the callers that choose one; the popup opens without animation.
        /// </summary>
        public PopupAnimations ShowingAnimation { get; set; }

        /// <summary>
        /// Opens the popup under the left edge of control.
        /// </summary>
        public void Show(Control control)
        {
            Show(control, new Point(0, control.Height));
        }

        /// <summary>
        /// The hosted control follows the popup's size, so a caller setting Width widens it too.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            _host.Size = Size;
        }

        /// <summary>
        /// Mono's Close keeps the keyboard on a drop-down with no OwnerItem; an item click hands it back.
        /// </summary>
        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            OnItemClicked(new ToolStripItemClickedEventArgs(_host));
            base.OnClosed(e);
        }
    }
}
