// Replacement for the commercial HiQPdf converter (not served): only the members
// PDFGenerator calls. The page is loaded and printed by Debian's chromium, run headless
// through PuppeteerSharp; header and footer HTML become chromium's page templates.
namespace HiQPdf
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using PuppeteerSharp;
    using PuppeteerSharp.Media;

    /// <summary>
    /// Converts an HTML page to a PDF file.
    /// </summary>
    public class HtmlToPdf
    {
        /// <summary>
        /// Debian's chromium.
        /// </summary>
        private const string ChromiumPath = "/usr/bin/chromium";

        /// <summary>
        /// CSS pixels per point.
        /// </summary>
        private const float PixelsPerPoint = 96f / 72f;

        public HtmlToPdf()
        {
            Document = new PdfDocumentControl();
            BrowserWidth = 1024;
            HtmlLoadedTimeout = 120;
            MediaType = "screen";
        }

        /// <summary>
        /// The licence key of the commercial converter; this replacement has no use for it.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Width in pixels at which the page is laid out; the page is scaled to fit the paper.
        /// </summary>
        public int BrowserWidth { get; set; }

        /// <summary>
        /// Seconds the page may take to load.
        /// </summary>
        public int HtmlLoadedTimeout { get; set; }

        public ConversionTriggerMode TriggerMode { get; set; }

        /// <summary>
        /// CSS media type the page is laid out for: "print" or "screen".
        /// </summary>
        public string MediaType { get; set; }

        public PdfDocumentControl Document { get; private set; }

        /// <summary>
        /// Loads the page at url (a URL or a file path) and writes it as a PDF to pdfFile.
        /// </summary>
        public void ConvertUrlToFile(string url, string pdfFile)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                uri = new Uri(Path.GetFullPath(url));
            }

            // Every run gets a new, empty chromium profile.
            string profile = Path.Combine(Path.GetTempPath(), "hiqpdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(profile);
            try
            {
                LaunchOptions options = new LaunchOptions
                {
                    Headless = true,
                    ExecutablePath = ChromiumPath,
                    UserDataDir = profile,
                    Args = new[]
                    {
                        "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run",
                        "--disable-background-networking", "--disable-component-update", "--disable-sync"
                    }
                };
                using (IBrowser browser = Puppeteer.LaunchAsync(options).GetAwaiter().GetResult())
                {
                    IPage page = browser.NewPageAsync().GetAwaiter().GetResult();
                    page.SetViewportAsync(new ViewPortOptions { Width = BrowserWidth, Height = 1024 }).GetAwaiter().GetResult();
                    page.EmulateMediaTypeAsync("print".Equals(MediaType, StringComparison.OrdinalIgnoreCase)
                        ? PuppeteerSharp.Media.MediaType.Print : PuppeteerSharp.Media.MediaType.Screen).GetAwaiter().GetResult();
                    NavigationOptions navigation = new NavigationOptions
                    {
                        Timeout = HtmlLoadedTimeout * 1000,
                        WaitUntil = new[] { WaitUntilNavigation.Load }
                    };
                    page.GoToAsync(uri.AbsoluteUri, navigation).GetAwaiter().GetResult();
                    page.PdfAsync(pdfFile, GetPdfOptions(browser)).GetAwaiter().GetResult();
                    browser.CloseAsync().GetAwaiter().GetResult();
                }
            }
            finally
            {
                Directory.Delete(profile, true);
            }
        }

        /// <summary>
        /// Paper, margins and scale of the document; header and footer heights are added to the
        /// top and bottom margins, where chromium draws its page templates.
        /// </summary>
        private PdfOptions GetPdfOptions(IBrowser browser)
        {
            PdfMargins margins = Document.Margins;
            float contentWidth = Document.PageSize.Width - margins.Left - margins.Right;
            PdfHeaderFooter header = Document.Header;
            PdfHeaderFooter footer = Document.Footer;
            float top = margins.Top + (header.Enabled ? header.Height : 0);
            float bottom = margins.Bottom + (footer.Enabled ? footer.Height : 0);

            return new PdfOptions
            {
                Width = Px(Document.PageSize.Width),
                Height = Px(Document.PageSize.Height),
                Landscape = Document.PageOrientation == PdfPageOrientation.Landscape,
                PrintBackground = true,
                Scale = (decimal)Math.Max(0.1, Math.Min(2.0, contentWidth * PixelsPerPoint / BrowserWidth)),
                MarginOptions = new MarginOptions
                {
                    Top = Px(top),
                    Bottom = Px(bottom),
                    Left = Px(margins.Left),
                    Right = Px(margins.Right)
                },
                DisplayHeaderFooter = header.Enabled || footer.Enabled,
                HeaderTemplate = GetTemplate(browser, header, margins.Top, 0),
                FooterTemplate = GetTemplate(browser, footer, 0, margins.Bottom)
            };
        }

        /// <summary>
        /// The header or footer HTML as a chromium page template, without chromium's own padding:
        /// its images inlined (templates load no files), placeholders turned into chromium's page counters, laid out at the
        /// HTML's browser width and scaled to the content width, or to the band's height when
        /// FitDestHeight asks so.
        /// </summary>
        private string GetTemplate(IBrowser browser, PdfHeaderFooter band, float marginTop, float marginBottom)
        {
            if (!band.Enabled || band.Html == null)
            {
                return "<span></span>";
            }

            PdfHtmlWithPlaceHolders html = band.Html;
            string code = Regex.Replace(html.HtmlCode, @"src=(['""])(file:[^'""]+)\1", InlineImage)
                .Replace("{CrtPage}", "<span class='pageNumber'></span>")
                .Replace("{PageCount}", "<span class='totalPages'></span>");

            PdfMargins margins = Document.Margins;
            float width = (Document.PageSize.Width - margins.Left - margins.Right) * PixelsPerPoint;
            float height = band.Height * PixelsPerPoint;
            double scale = width / html.BrowserWidth;
            if (html.FitDestHeight)
            {
                IPage page = browser.NewPageAsync().GetAwaiter().GetResult();
                page.SetViewportAsync(new ViewPortOptions { Width = html.BrowserWidth, Height = 1024 }).GetAwaiter().GetResult();
                page.SetContentAsync("<div id='band' style='display:flow-root'>" + code + "</div>").GetAwaiter().GetResult();
                int codeHeight = page.EvaluateExpressionAsync<int>("document.getElementById('band').offsetHeight").GetAwaiter().GetResult();
                page.CloseAsync().GetAwaiter().GetResult();
                scale = Math.Min(scale, height / Math.Max(1, codeHeight));
            }

            return string.Format(CultureInfo.InvariantCulture,
                "<style>#header, #footer {{ padding: 0 !important; }}</style>" +
                "<div style='width:{0}px;height:{1}px;margin:{2}px {3}px {4}px {5}px;overflow:hidden;-webkit-print-color-adjust:exact'>" +
                "<div style='width:{6}px;transform:scale({7});transform-origin:0 0'>{8}</div></div>",
                width, height, marginTop * PixelsPerPoint, margins.Right * PixelsPerPoint, marginBottom * PixelsPerPoint,
                margins.Left * PixelsPerPoint, html.BrowserWidth, scale, code);
        }

        /// <summary>
        /// A file image as a data: URI; a file that is not there is left as it is.
        /// </summary>
        private static string InlineImage(Match match)
        {
            string path = new Uri(match.Groups[2].Value).LocalPath;
            if (!File.Exists(path))
            {
                return match.Value;
            }

            string extension = Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
            string type = extension == "jpg" ? "jpeg" : extension;
            return "src='data:image/" + type + ";base64," + Convert.ToBase64String(File.ReadAllBytes(path)) + "'";
        }

        /// <summary>
        /// Points as a CSS pixel length.
        /// </summary>
        private static string Px(float points)
        {
            return (points * PixelsPerPoint).ToString("0.##", CultureInfo.InvariantCulture) + "px";
        }
    }
}
