// Replacement for the commercial HiQPdf converter's document options (not served): only the
// members PDFGenerator sets. HtmlToPdf turns them into chromium's print settings.
namespace HiQPdf
{
    /// <summary>
    /// When the conversion starts: Auto starts it as soon as the page has loaded.
    /// </summary>
    public enum ConversionTriggerMode
    {
        Auto
    }

    /// <summary>
    /// Page orientation.
    /// </summary>
    public enum PdfPageOrientation
    {
        Portrait,
        Landscape
    }

    /// <summary>
    /// PDF standard; chromium writes plain PDF.
    /// </summary>
    public enum PdfStandard
    {
        Pdf
    }

    /// <summary>
    /// Page size in points.
    /// </summary>
    public class PdfPageSize
    {
        /// <summary>
        /// ISO A4, 210 x 297 mm.
        /// </summary>
        public static readonly PdfPageSize A4 = new PdfPageSize(595, 842);

        public PdfPageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; private set; }

        public float Height { get; private set; }
    }

    /// <summary>
    /// Page margins in points.
    /// </summary>
    public class PdfMargins
    {
        /// <summary>
        /// The same margin on all four edges.
        /// </summary>
        public PdfMargins(float all)
        {
            Left = Right = Top = Bottom = all;
        }

        public float Left { get; set; }

        public float Right { get; set; }

        public float Top { get; set; }

        public float Bottom { get; set; }
    }

    /// <summary>
    /// Document security; chromium's defaults (no password, printing allowed) are the only ones
    /// the callers set.
    /// </summary>
    public class PdfSecurityOptions
    {
        public string OpenPassword { get; set; }

        public bool AllowPrinting { get; set; }
    }

    /// <summary>
    /// HTML drawn in a page header or footer; {CrtPage} and {PageCount} become the page number
    /// and the page count.
    /// </summary>
    public class PdfHtmlWithPlaceHolders
    {
        public PdfHtmlWithPlaceHolders(float x, float y, string htmlCode, string baseUrl)
        {
            HtmlCode = htmlCode;
            BrowserWidth = 1024;
        }

        public string HtmlCode { get; private set; }

        /// <summary>
        /// Shrinks the HTML so that its whole height fits the header or footer.
        /// </summary>
        public bool FitDestHeight { get; set; }

        public bool FontEmbedding { get; set; }

        /// <summary>
        /// Width in pixels at which the HTML is laid out before it is scaled to the page width.
        /// </summary>
        public int BrowserWidth { get; set; }
    }

    /// <summary>
    /// The header or the footer of every page.
    /// </summary>
    public class PdfHeaderFooter
    {
        public bool Enabled { get; set; }

        /// <summary>
        /// Height in points, taken from the page between the margin and the content.
        /// </summary>
        public float Height { get; set; }

        internal PdfHtmlWithPlaceHolders Html { get; private set; }

        public void Layout(PdfHtmlWithPlaceHolders html)
        {
            Html = html;
        }
    }

    /// <summary>
    /// The options of the PDF document a converter writes.
    /// </summary>
    public class PdfDocumentControl
    {
        public PdfDocumentControl()
        {
            PageSize = PdfPageSize.A4;
            Margins = new PdfMargins(0);
            Security = new PdfSecurityOptions();
            Header = new PdfHeaderFooter();
            Footer = new PdfHeaderFooter();
        }

        public PdfPageSize PageSize { get; set; }

        public PdfPageOrientation PageOrientation { get; set; }

        public PdfStandard PdfStandard { get; set; }

        public PdfMargins Margins { get; set; }

        /// <summary>
        /// chromium embeds the fonts it uses in any case.
        /// </summary>
        public bool FontEmbedding { get; set; }

        public PdfSecurityOptions Security { get; private set; }

        public PdfHeaderFooter Header { get; private set; }

        public PdfHeaderFooter Footer { get; private set; }
    }
}
