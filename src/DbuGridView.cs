using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    /// <summary>
    /// A DataGridView whose column headers are filled with a top-to-bottom gradient from
    /// ColumnHeaderGradientColor1 to ColumnHeaderGradientColor2.
    /// </summary>
    public class DbuGridView : DataGridView
    {
        private Color column_header_gradient_color1 = SystemColors.ControlLightLight;
        private Color column_header_gradient_color2 = SystemColors.Control;

        #region Properties

        public Color ColumnHeaderGradientColor1
        {
            get
            {
                return column_header_gradient_color1;
            }
            set
            {
                column_header_gradient_color1 = value;
                Invalidate();
            }
        }

        public Color ColumnHeaderGradientColor2
        {
            get
            {
                return column_header_gradient_color2;
            }
            set
            {
                column_header_gradient_color2 = value;
                Invalidate();
            }
        }

        #endregion

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            // Row -1 is the header row: the column headers and the top-left corner cell. An empty
            // rectangle would make LinearGradientBrush throw.
            if (e.Handled || e.RowIndex != -1 || e.CellBounds.Width <= 0 || e.CellBounds.Height <= 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(e.CellBounds, column_header_gradient_color1, column_header_gradient_color2, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, e.CellBounds);
            }
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus);
            e.Handled = true;
        }
    }
}
