namespace PDFGenerator
{
    using System;
    using System.IO;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml;
    using HiQPdf;

    public enum PDFStatus
    {
        OK,
        SOURCE_PATH_ERROR,
        HTML_XML_XSLT_ERROR,
        PDF_ERROR,
    }

    public class PDFGenerator
    {
        private static string GetPdfCompatibleHtml(StringWriter sw)
        {
            string generatedHtml = sw.ToString();
            // This un-hides every element that the stylesheet hid with display:none, so the
            // printed copy shows all sections at once.
            generatedHtml = generatedHtml.Replace("display:none", "display:block");

            // File path hack - The HTML to PDF converter wasn't wrapping the filepath correctly
            // if there were no spaces, so we need to add <br /> tags in manually.

            // Find Container in src
            // This should only be present when we have a source
            // Assume that this only appears under properties
            int containerIndex = generatedHtml.IndexOf("Container :\r\n                                ");
            if (containerIndex >= 0)
            {
                // Extract container File Path
                int srcStartIndex = containerIndex + "Container :\r\n                                ".Length;
                // If there is no closing </TD> after the path, IndexOf returns -1 and Substring
                // throws, which the caller turns into HTML_XML_XSLT_ERROR.
                int srcEndIndex = generatedHtml.IndexOf("</TD>", srcStartIndex);
                string srcPath = generatedHtml.Substring(srcStartIndex, srcEndIndex - srcStartIndex);

                // Modify container with Breaks
                string oldSrcPath = srcPath;
                string newSrcPath = string.Empty;
                // The path is cut into pieces of at most 55 characters.
                while (srcPath.Length > 55)
                {
                    try
                    {
                        int ind = srcPath.IndexOfAny(new char[] { ' ', '-' });
                        // A space or hyphen inside the first 55 characters already lets the
                        // renderer break the line, so the text up to it is kept as it is.
                        if (ind >= 0 && ind < 55)
                        {
                            newSrcPath += srcPath.Substring(0, ind + 1);
                            srcPath = srcPath.Substring(ind + 1);
                        }
                        else
                        {
                            string cur = srcPath.Substring(0, 55);
                            // Otherwise the break goes after the last backslash in the window,
                            // e.g. C:\a\b...\c with the last backslash at index 40 keeps 41
                            // characters and then adds a break tag.
                            int index = cur.LastIndexOf('\\');
                            if (index >= 0)
                            {
                                newSrcPath += srcPath.Substring(0, index + 1);
                                newSrcPath += "<br />";
                                srcPath = srcPath.Substring(index + 1);
                            }
                            else
                            {
                                // If the window has no backslash, it is copied whole and the path
                                // is split at 55 characters without a break tag.
                                newSrcPath += cur;
                                srcPath = srcPath.Substring(55);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Clearing srcPath ends the loop, and any part not yet processed is
                        // dropped from the wrapped path.
                        srcPath = string.Empty;
                    }
                }
                newSrcPath += srcPath;

                // Replace changes every copy of the container text and path, not only the first
                // one found.
                generatedHtml = generatedHtml.Replace("Container :\r\n                                " + oldSrcPath, "Container :\r\n                                " + newSrcPath);
            }

            return generatedHtml;
        }

        private static string GetHtmlContent(string xmlFile, string xslFile)
        {
            XPathDocument xpath = new XPathDocument(xmlFile);
            XslCompiledTransform xslt = new XslCompiledTransform();
            // This enables the document() function and embedded script, which the stylesheet may
            // need.
            XsltSettings settings = new XsltSettings(true, true);
            xslt.Load(xslFile, settings, new System.Xml.XmlUrlResolver());

            StringWriter sw = new StringWriter();
            xslt.Transform(xpath, null, sw);

            string generatedHtml = GetPdfCompatibleHtml(sw);

            return generatedHtml;
        }

        private static HtmlToPdf GetConverter()
        {
            HtmlToPdf converter = new HtmlToPdf();
            // --------------------- Document Options ---------------------
            // set the converter license key	
            converter.SerialNumber = "YOUR-HIQPDF-SERIAL-NUMBER";
            // set the converter source html viewport width
            converter.BrowserWidth = 810;
            // The converter allows up to 120 for the HTML to finish loading.
            converter.HtmlLoadedTimeout = 120;

            // set PDF page size to A4	
            converter.Document.PageSize = PdfPageSize.A4;
            // set PDF page orientation to Portrait	
            converter.Document.PageOrientation = PdfPageOrientation.Portrait;
            // set the PDF standard
            converter.Document.PdfStandard = PdfStandard.Pdf;
            // set the PDF page margins
            converter.Document.Margins = new PdfMargins(5);
            // embed the font into document so the user can view it even on computers without that font installed
            converter.Document.FontEmbedding = true;
            // set the html page loaded trigger mode	
            converter.TriggerMode = ConversionTriggerMode.Auto;

            // set a PDF open password
            converter.Document.Security.OpenPassword = "";
            // permissions
            converter.Document.Security.AllowPrinting = true;

            // set the media type to print so the output can be more suitable for print 
            converter.MediaType = "print";

            return converter;
        }

        public static PDFStatus GeneratePdfReport(string reportDir, string pdfFileNameFormatWithExt)
        {
            Uri baseUri;
            Uri xmlUri;
            Uri xsltUri;
            Uri htmlUri;
            Uri pdfUri;

            try
            {
                // Trailing slashes and spaces are trimmed and one "/" is added back, so the
                // relative names below resolve inside reportDir rather than replacing its last
                // segment.
                baseUri = new Uri(reportDir.TrimEnd(new char[] { ' ', '\\', '/' }) + "/");
                xmlUri = new Uri(baseUri, "Report.xml");
                xsltUri = new Uri(baseUri, "Common/AuroraReport.xsl");
                htmlUri = new Uri(baseUri, "htmlDump.htm");
                pdfUri = new Uri(baseUri, pdfFileNameFormatWithExt);
            }
            catch (Exception)
            {
                return PDFStatus.SOURCE_PATH_ERROR;
            }

            // Retrieve XHTML from XML file
            string htmlContent;
            try
            {
                // The XSLT and XML must sit at fixed names under reportDir.
                htmlContent = GetHtmlContent(xmlUri.LocalPath, xsltUri.LocalPath);
                if (string.IsNullOrEmpty(htmlContent))
                {
                    throw new Exception("HTML generation error");
                }

                // write the result in a file	
                File.WriteAllText(htmlUri.LocalPath, htmlContent);
            }
            catch (Exception)
            {
                return PDFStatus.HTML_XML_XSLT_ERROR;
            }

            // A conversion that runs but leaves a missing or empty file is reported as PDF_ERROR.
            PDFStatus retVal = PDFStatus.PDF_ERROR;
            try
            {
                // convert the HTML string
                HtmlToPdf converter = GetConverter();
                converter.ConvertUrlToFile(htmlUri.AbsolutePath, pdfUri.LocalPath);

                // Check
                if (File.Exists(pdfUri.LocalPath) && new FileInfo(pdfUri.LocalPath).Length > 0)
                {
                    retVal = PDFStatus.OK;
                }
                // The intermediate HTML is only deleted when conversion does not throw; on an
                // exception it stays on disk.
                File.Delete(htmlUri.LocalPath);
            }
            catch (Exception e)
            {
                // Rethrowing with "throw e" resets the stack trace, and this error is thrown
                // rather than returned as a status.
                throw e;
            }

            return retVal;
        }
    }
}
