// Stand-in for the Gios PDF .NET library (a PDF renderer, not served by any registry).
// Only the members the print code calls. It keeps what it is given (page size, pages, tables,
// cells, text areas, images) and answers the layout figures the code reads back from that; it
// draws and saves nothing, as the print code never saves the document.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Gios.Pdf
{
    public enum BorderType
    {
        None,
        RowsOnly,
        ColumnsOnly,
        Bounds,
        CompleteGrid
    }

    public class PdfDocumentFormat
    {
        private const double PointsPerInch = 72;

        public double Width { get; private set; }
        public double Height { get; private set; }

        private PdfDocumentFormat(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public static PdfDocumentFormat InInches(double width, double height)
        {
            return new PdfDocumentFormat(width * PointsPerInch, height * PointsPerInch);
        }

        public static PdfDocumentFormat InCentimeters(double width, double height)
        {
            return InInches(width / 2.54, height / 2.54);
        }

        public static PdfDocumentFormat A4_Horizontal
        {
            get { return InCentimeters(29.7, 21.0); }
        }
    }

    public class PdfDocument
    {
        private readonly PdfDocumentFormat format;
        private readonly List<PdfPage> pages = new List<PdfPage>();

        public PdfDocument(PdfDocumentFormat format)
        {
            this.format = format;
        }

        public double PageWidth { get { return format.Width; } }
        internal List<PdfPage> Pages { get { return pages; } }

        public PdfPage NewPage()
        {
            return new PdfPage(this);
        }

        public PdfTable NewTable(Font font, int rows, int columns, double cellPadding)
        {
            return new PdfTable(font, rows, columns, cellPadding);
        }

        public PdfImage NewImage(string path)
        {
            return new PdfImage(path);
        }
    }

    public class PdfPage
    {
        private readonly PdfDocument document;
        private readonly List<object> items = new List<object>();

        internal PdfPage(PdfDocument document)
        {
            this.document = document;
        }

        public void Add(PdfTextArea textArea)
        {
            items.Add(textArea);
        }

        public void Add(PdfTablePage tablePage)
        {
            items.Add(tablePage);
        }

        public void Add(PdfImage image, double x, double y, double dpi)
        {
            image.X = x;
            image.Y = y;
            image.Dpi = dpi;
            items.Add(image);
        }

        public void SaveToDocument()
        {
            document.Pages.Add(this);
        }
    }

    public class PdfArea
    {
        public PdfArea(PdfDocument document, double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
    }

    public class PdfTextArea
    {
        /// <summary>
        /// The color and alignment arguments are dropped in this stub; in Gios the text area is
        /// drawn in that color and with that alignment.
        /// </summary>
        public PdfTextArea(Font font, Color color, PdfArea area, ContentAlignment alignment, string text)
        {
            Font = font;
            Area = area;
            Text = text;
        }

        public Font Font { get; private set; }
        public PdfArea Area { get; private set; }
        public string Text { get; private set; }
    }

    public class PdfImage
    {
        internal PdfImage(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
        internal double X { get; set; }
        internal double Y { get; set; }
        internal double Dpi { get; set; }
    }

    public class PdfCell
    {
        internal PdfCell(Font font)
        {
            Font = font;
            RowSpan = 1;
            ColSpan = 1;
        }

        public object Content { get; private set; }
        public Font Font { get; private set; }
        public int RowSpan { get; set; }
        public int ColSpan { get; set; }

        public void SetContent(object content)
        {
            Content = content;
        }

        /// <summary>
        /// Empty in this stub; in Gios it aligns the cell's content as given.
        /// </summary>
        public void SetContentAlignment(ContentAlignment alignment)
        {
        }

        public void SetFont(Font font)
        {
            Font = font;
        }

        /// <summary>
        /// Empty in this stub; in Gios it sets the cell's text and background colors.
        /// </summary>
        public void SetColors(Color foreground, Color background)
        {
        }
    }

    public class PdfCellRange
    {
        private readonly List<PdfCell> cells;

        internal PdfCellRange(List<PdfCell> cells)
        {
            this.cells = cells;
        }

        public List<PdfCell> Cells { get { return cells; } }

        public void SetFont(Font font)
        {
            foreach (PdfCell cell in cells)
                cell.SetFont(font);
        }
    }

    public class PdfRow
    {
        private readonly PdfCell[] cells;

        internal PdfRow(PdfCell[] cells)
        {
            this.cells = cells;
        }

        public void SetColors(Color foreground, Color background)
        {
            foreach (PdfCell cell in cells)
                cell.SetColors(foreground, background);
        }
    }

    public class PdfTable
    {
        private readonly PdfCell[,] cells;
        private readonly double cellPadding;

        internal PdfTable(Font font, int rows, int columns, double cellPadding)
        {
            this.cellPadding = cellPadding;
            cells = new PdfCell[rows, columns];
            Rows = new PdfRow[rows];
            for (int r = 0; r < rows; r++)
            {
                PdfCell[] row = new PdfCell[columns];
                for (int c = 0; c < columns; c++)
                    row[c] = cells[r, c] = new PdfCell(font);
                Rows[r] = new PdfRow(row);
            }
        }

        public PdfRow[] Rows { get; private set; }
        public bool VisibleHeaders { get; set; }

        public PdfCell Cell(int row, int column)
        {
            return cells[row, column];
        }

        public PdfCellRange CellRange(int startRow, int startColumn, int endRow, int endColumn)
        {
            List<PdfCell> range = new List<PdfCell>();
            for (int r = startRow; r <= endRow; r++)
                for (int c = startColumn; c <= endColumn; c++)
                    range.Add(cells[r, c]);
            return new PdfCellRange(range);
        }

        /// <summary>
        /// Nothing is kept in this stub; in Gios the table is drawn with borders of the given
        /// color, width and type.
        /// </summary>
        public void SetBorders(Color color, double width, BorderType type)
        {
        }

        /// <summary>
        /// Lays the table out in the area: the table page is as wide as the area and as high as
        /// its rows, each the height of its tallest font plus the padding, but no higher than the area.
        /// </summary>
        public PdfTablePage CreateTablePage(PdfArea area)
        {
            double height = 0;
            for (int r = 0; r < cells.GetLength(0); r++)
            {
                double rowHeight = 0;
                for (int c = 0; c < cells.GetLength(1); c++)
                    rowHeight = Math.Max(rowHeight, cells[r, c].Font == null ? 0 : cells[r, c].Font.GetHeight(72));
                height += rowHeight + 2 * cellPadding;
            }
            return new PdfTablePage(new PdfArea(null, area.X, area.Y, area.Width, Math.Min(height, area.Height)));
        }
    }

    public class PdfTablePage
    {
        internal PdfTablePage(PdfArea area)
        {
            Area = area;
        }

        public PdfArea Area { get; private set; }
    }
}
