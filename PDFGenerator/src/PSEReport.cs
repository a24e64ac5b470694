using System;
using System.Xml.XPath;
using HiQPdf;
using System.IO;
using System.Web.UI;
using IXMEBEX.Aurora.Shared;
using System.Xml;

namespace PDFGenerator
{
    public class PsePdfGenerator
    {
        #region Constants

        /// <summary>
        /// Product version
        /// </summary>
        private const string Aurora = "Aurora ";
        private const string Version = "v";

        /// <summary>
        /// Hardin FPA Version Prefix e.g. FPA v2.6.1.26
        /// </summary>
        private const string FPA = "FPA v";

        /// <summary>
        /// Dimension separator
        /// </summary>
        private const string Cross = " x ";

        /// <summary>
        /// Pixels abbreviation with space
        /// </summary>
        private const string Pixels = " pixels";

        /// <summary>
        /// frame per second abbreviation with space
        /// </summary>
        private const string Fps = " fps";

        /// <summary>
        /// Manufacturer for harding FPA
        /// </summary>
        private const string Manufacturer = "Whitedot Scientific Ltd.";

        /// <summary>
        /// Manufacturer name replacement for harding FPA
        /// </summary>
        private const string ManufacturerHardingFPA = "Harding FPA";

        /// <summary>
        /// Certificate Pass Result String From PSE Dump Report XML file. 
        /// </summary>
        private const string PassStr = "PASS";

        /// <summary>
        /// Material is passed
        /// </summary>
        private const string PassedStr = "PASSED";

        /// <summary>
        /// Material failed
        /// </summary>
        private const string FailedStr = "FAILED";

        /// <summary>
        /// Processing aborted
        /// </summary>
        private const string ProcessingAbortedStr = "PROCESSING  ABORTED";

        /// <summary>
        /// Abortion reasons
        /// </summary>
        private const string AbortedApplication = "Aborted, Application";
        private const string AbortedUser = "Aborted, User";
        private const string AbortedTemplate = "Aborted, Template";

        /// <summary>
        /// Error level tag for alert entry which has error level
        /// </summary>
        private const string ErrorStr = "Error";

        /// <summary>
        /// Thumbnail path
        /// </summary>
        private const string ImagesFolder = "./images/";

        /// <summary>
        /// Thumbnail filename format of pse e.g. video_s2_f300.png
        /// </summary>
        private const string ThumbnailPrefix = "video_s";
        private const string ThumbnailFramePrefix = "_f";
        private const string ThumbnailSuffix = ".png";

        /// <summary>
        /// String related to error type which PSE has
        /// </summary>
        private const string LuminanceFlashMsg = "Flashing/Strobing(Luminance Flash) detected";
        private const string RedFlashMsg = "Flashing/Strobing(Red Flash) detected";
        private const string SpatialPatternMsg = "Flashing/Strobing(Spatial Pattern) detected";
        private const string ExtendedFailureMsg = "Flashing/Strobing(Extended Failure) detected";   

        /// <summary>
        /// Aurora Thumbnail size
        /// </summary>
        private const string ThumbnailWidth = "140";
        private const string ThumbnailHeight = "110";

        /// <summary>
        /// Level icon size
        /// </summary>
        private const string LevelWidth = "36";
        private const string LevelHeight = "36";

        /// <summary>
        /// Alert level image path
        /// </summary>
        private const string AlertErrorImg = "./Common/alert-error.gif";
        
        /// <summary>
        /// Management of the number of PSE errors coming from streameInfo
        /// </summary>
        private const int ErrorTypeLuminanceFlash = 1;
        /// <summary>
        /// These values only need to be distinct; they are compared, never shown.
        /// </summary>
        private const int ErrorTypeRedFlash = 2;
        private const int ErrorTypeSpatialPattern = 3;
        private const int ErrorTypeExtendedFailure = 4;

        /// <summary>
        /// Alert ids to look at when obtaining data from XML report.
        /// </summary>
        private const string AlertID4003_001 = "4003.001"; //4003.001 – Luminance Flashes		
        private const string AlertID4003_002 = "4003.002"; //4003.002 – Patterns or Strobes		
        private const string AlertID4003_003 = "4003.003"; //4003.003 - Red Flashes		
        private const string AlertID4003_004 = "4003.004"; //4003.004 – Extended Flashes (Onset Nonconformance)		

        private const string AlertID7685_251 = "7685.0251";
        private const string AlertID7685_252 = "7685.0252";
        private const string AlertID7685_253 = "7685.0253";
        private const string AlertID7685_254 = "7685.0254";
        #endregion

        private static PsePdfGenerator instance;


        /// <summary>
        /// This method gets the update converter needed to convert the html to pdf through HiQPdf.
        /// </summary>
        /// <param name="baseDir">Source path</param>
        /// <returns>the converter object to use</returns>
        private HtmlToPdf GetConverter(Uri baseDir, bool isCustomReportEnabled)
        {
            HtmlToPdf converter = new HtmlToPdf();

            // set document options
            converter.SerialNumber = "YOUR-HIQPDF-SERIAL-NUMBER";
            converter.BrowserWidth = 910;
            // HiQPdf waits up to 120 seconds for the page, including its images, to load. Auto
            // trigger mode starts conversion as soon as loading ends.
            converter.HtmlLoadedTimeout = 120;
            converter.Document.PageSize = PdfPageSize.A4;
            converter.Document.PageOrientation = PdfPageOrientation.Portrait;
            converter.Document.PdfStandard = PdfStandard.Pdf;
            // The 15-point margin applies to all four page edges.
            converter.Document.Margins = new PdfMargins(15);
            converter.Document.FontEmbedding = true;
            converter.TriggerMode = ConversionTriggerMode.Auto;
            converter.Document.Security.OpenPassword = "";
            converter.Document.Security.AllowPrinting = true;

            // set header
            this.SetHeader(baseDir, converter.Document);

            // set footer
            this.SetFooter(baseDir, converter.Document, isCustomReportEnabled);
            return converter;
        }

        /// <summary>
        /// Instance for PSE
        /// </summary>
        public static PsePdfGenerator Instance
        {
            get
            {
                // The generator is created on first access and reused. It keeps no per-report
                // state between calls.
                if (instance == null)
                {
                    instance = new PsePdfGenerator();
                }

                return instance;
            }
        }

        /// <summary>
        /// This method generate PsePdfReport and return status code for result
        /// </summary>
        /// <param name="reportDir">report source folder</param>
        /// <param name="hostName">processing host machine name</param>
        /// <param name="isCustomReportEnabled">To decide to print Aurora logo or custom logo</param>
        /// <param name="pdfFileNameFormatWithExt">format of pdf name to be saved</param>
        /// <returns>the status of report generation</returns>
        public PDFStatus GeneratePsePdfReport(string reportDir, string hostName, bool isCustomReportEnabled, string pdfFileNameFormatWithExt)
        {
            Uri sourcePath, xmlFilePath, htmlFilePath, pdfPath;

            try
            {
                string directorySeparatorChar = PathExtensions.GetDirectorySeparatorForPath(reportDir);

                // Trailing spaces and both kinds of slash are stripped first, so "dir/ ", "dir\"
                // and "dir" all become "dir" before one separator is added back.
                string directoryPath = reportDir.TrimEnd(" /\\".ToCharArray());

                directoryPath = directoryPath + directorySeparatorChar;

                // The path must end in exactly one separator. That makes the Uri a folder, so the
                // relative Uris below resolve inside it. Without it, "Report.xml" would replace
                // the last folder name instead of being added under it.
                sourcePath = new Uri(directoryPath);
                xmlFilePath = new Uri(sourcePath, @"Report.xml");
                htmlFilePath = new Uri(sourcePath, @"pseHtmlDump.htm");
                pdfPath = new Uri(sourcePath, pdfFileNameFormatWithExt);
            }
            catch (Exception)
            {
                return PDFStatus.SOURCE_PATH_ERROR;
            }

            StringWriter strWriter = null;

            PseData dataForReport;

            try
            {
                dataForReport = GetDataForPseReport(xmlFilePath.LocalPath);

                if (dataForReport != null)
                {
                    dataForReport.ProcessingHost = hostName;

                    strWriter = GetHtmlContent(dataForReport);

                    // An empty result is turned into an exception so that it reports as
                    // HTML_XML_XSLT_ERROR.
                    String html = strWriter.ToString();
                    if (String.IsNullOrEmpty(html))
                    {
                        throw new Exception("HTML generation error");
                    }

                    // The HTML is written next to Report.xml and overwrites any earlier copy with
                    // the same name.
                    File.WriteAllText(htmlFilePath.LocalPath, html);
                }
            }
            catch (Exception)
            {
                return PDFStatus.HTML_XML_XSLT_ERROR;
            }

            // The result stays PDF_ERROR unless the PDF exists and is non-empty. Any exception
            // from conversion or cleanup is swallowed and also leaves PDF_ERROR.
            PDFStatus status = PDFStatus.PDF_ERROR;
            try
            {
                HtmlToPdf htmlToPdfConverter = GetConverter(sourcePath, isCustomReportEnabled);
                // The HTML is loaded from disk so that its relative image paths resolve against
                // the report folder.
                htmlToPdfConverter.ConvertUrlToFile(htmlFilePath.LocalPath, pdfPath.LocalPath);

                if (File.Exists(pdfPath.LocalPath) && new FileInfo(pdfPath.LocalPath).Length > 0)
                {
                    status = PDFStatus.OK;
                }

                // The intermediate HTML is removed only when conversion returns. If conversion
                // throws, the file stays in the report folder.
                File.Delete(htmlFilePath.LocalPath);
            }
            catch
            {
            }

            return status;
        }

        /// <summary>
        /// This method sets the Header in the converter from the image file found from the basedir folder.
        /// </summary>
        /// <param name="baseDir">Where the images files are located.</param>
        /// <param name="htmlToPdfDocument">The converter</param>
        private void SetHeader(Uri baseDir, PdfDocumentControl htmlToPdfDocument)
        {
            // header and footer display option
            htmlToPdfDocument.Header.Enabled = true;
            htmlToPdfDocument.Header.Height = 75;

            // Header images are read from a Common folder inside the report folder and referenced
            // as file Uris, so both BMP files must exist there.
            string common = PathExtensions.CombinePath(baseDir.OriginalString, "Common");
            string hardingFilePath = PathExtensions.CombinePath(common, "hfpa.BMP");
            string crsFilePath = PathExtensions.CombinePath(common, "crs.BMP");


            string hardingFpaTag = @"<TD align='left'><img src='" + (new Uri(hardingFilePath)).ToString() + @"'/></TD>";


            string crsTag = @"<TD align='right'><img src='" + (new Uri(crsFilePath)).ToString() + @"'/></TD>";

            string innerTable = @"<TABLE width='100%' align='Center' ><TR height='120px' >" + hardingFpaTag + crsTag + @"</TR></TABLE>";
            string hr = @"<HR color='black' width='100%'>";
            string htmlString = innerTable + hr;

            PdfHtmlWithPlaceHolders html = new PdfHtmlWithPlaceHolders(0, 0, htmlString, null);
            html.FitDestHeight = true;
            html.FontEmbedding = true;
            // The header HTML is rendered at 1600 pixels wide, wider than the 910-pixel body.
            // FitDestHeight then scales it to fit the 75-point header height, so the 120px row is
            // shrunk to fit.
            html.BrowserWidth = 1600;

            htmlToPdfDocument.Header.Layout(html);
        }

        /// <summary>
        /// This method sets the footer image in the converter.
        /// </summary>
        /// <param name="baseDir">Images folder</param>
        /// <param name="htmlToPdfDocument">The converter to be used for PDF generation</param>
        private void SetFooter(Uri baseDir, PdfDocumentControl htmlToPdfDocument, bool isCustomReportEnabled)
        {
            htmlToPdfDocument.Footer.Enabled = true;
            htmlToPdfDocument.Footer.Height = 60;

            string common = PathExtensions.CombinePath(baseDir.OriginalString, "Common");
            string auroraFilePath = PathExtensions.CombinePath(common, "Aurora.png");
            string reportFilePath = PathExtensions.CombinePath(common, "report-logo.png");
            // The custom flag only swaps the right-hand footer logo. The left Aurora logo and the
            // header are the same either way.
            if(isCustomReportEnabled)
            {
                reportFilePath = PathExtensions.CombinePath(common, "Obratia-Logo.PNG");
            }
            // horizontal code
            string hrTag = @"<HR color='black' style='width:100%;height:1px;'>";

            // {CrtPage} and {PageCount} are HiQPdf placeholders, replaced on each page with the
            // page number and the total page count.
            string centerTd = "<TD style='text-align:center; vertical-align:top; font-size:20px; width:80px;'>{CrtPage} of {PageCount}</TD>";
            // A font size of 0 removes the text line gap under each image.
            string auroraLogoCell = @"<TD style='text-align:left; font-size:0px; width:390px; height: 130px'><img style='max-width:100%;max-height:100%;' src='" + (new Uri(auroraFilePath)).ToString() + @"'/></TD>";
            string reportLogoCell = @"<TD style='text-align:right; font-size:0px; width:390px; height: 130px'><img style='max-width:100%;max-height:100%;' src='" + (new Uri(reportFilePath)).ToString() + @"'/></TD>";

            string innerTable = @"<TABLE width='100%' style='float:none;' ><TR height='130px'>" + auroraLogoCell + centerTd + reportLogoCell + @"</TR></TABLE>";
            string htmlString = hrTag + innerTable;
            PdfHtmlWithPlaceHolders html = new PdfHtmlWithPlaceHolders(0, 0, htmlString, null);
            html.FitDestHeight = true;
            html.BrowserWidth = 1600;

            htmlToPdfDocument.Footer.Layout(html);
        }

        /// <summary>
        /// This method gets all the data in the specified XML file and returns it as a PSEData object.
        /// </summary>
        /// <param name="xmlFile">XML file to use to form the data object</param>
        /// <returns>The PseData object</returns>
        private PseData GetDataForPseReport(string xmlFile)
        {
            PseData data = new PseData();

            XmlTextReader xmlReader = new XmlTextReader(xmlFile);
            // DTDs are ignored and no resolver is set, so the report file cannot pull in external
            // entities or fetch other resources while it is parsed.
            xmlReader.DtdProcessing = DtdProcessing.Ignore;
            xmlReader.XmlResolver = null;

            XPathDocument xmlDoc;
            try
            {
                // XPathDocument reads the whole file into memory, so the reader can be closed here
                // and the navigators below still work. A missing or malformed file throws to the
                // caller, which reports HTML_XML_XSLT_ERROR.
                xmlDoc = new XPathDocument(xmlReader);
            }
            finally
            {
                xmlReader.Close();
            }

            XPathNavigator rootNavigator = xmlDoc.CreateNavigator();

            XPathNavigator reportNavigator = rootNavigator.SelectSingleNode("/AuroraReport/JobInfo");

            // Job information
            if (reportNavigator != null)
            {
                // Aurora Version
                string productVersion = reportNavigator.GetAttribute("ProductVersion", "");
                // A missing ProductVersion leaves just "Aurora ".
                data.AuroraVersion = Aurora + productVersion;

                // Date of analysis
                string analysisDate = reportNavigator.GetAttribute("End", "");
                data.DateOfAnalysis = this.convertDateOfAnalysis(analysisDate);

                // Job status
                data.JobStatus = reportNavigator.GetAttribute("Status", "");

                // File name
                string fileName = reportNavigator.GetAttribute("Filepath", "");
                if (fileName != null)
                {
                    fileName = fileName.Replace('\\', '/');
                    // Backslashes are turned into slashes first so that one search finds the last
                    // separator of either kind. A Filepath with no separator leaves FileName
                    // unset.
                    int pos = fileName.LastIndexOf('/');
                    if (pos != -1)
                    {
                        data.FileName = fileName.Substring(pos + 1);
                    }
                }
            }

            // Material status
            XPathNavigator certificateNavigator = rootNavigator.SelectSingleNode("/AuroraReport/SummaryReport/HardingFPACertificate");

            if (certificateNavigator != null)
            {
                // Certificate message
                string materialStatusMessage = certificateNavigator.GetAttribute("certificateMessage", "");
                // The comparison is ordinal and case-sensitive. Only "PASS" passes; any other
                // text, or a missing attribute (which gives an empty string), counts as FAILED.
                // Without the certificate node, MaterialStatus keeps whatever PseData starts with.
                if (materialStatusMessage != null && PassStr.Equals(materialStatusMessage))
                {
                    data.MaterialStatus = PassedStr;
                }
                else
                {
                    data.MaterialStatus = FailedStr;
                }

                // Certificate manufacturer 
                string manufacturer = certificateNavigator.GetAttribute("Manufacturer", "");
                // Matched ignoring case. Any other manufacturer text is shown exactly as read.
                if (Manufacturer.Equals(manufacturer, StringComparison.OrdinalIgnoreCase))
                {
                    data.FpaManufacturer = ManufacturerHardingFPA;
                }else
                {
                     data.FpaManufacturer =  manufacturer;
                }

                // Analizer version
                string analizerVersion = certificateNavigator.GetAttribute("analyzerVersion", "");
                data.FpaVersion = convertFPAVersion(analizerVersion);

                // Library version
                string libraryVersion = certificateNavigator.GetAttribute("libraryVersion", "");
                // For example, libraryVersion "3.1" is shown as "v3.1". A missing attribute gives
                // "v" alone, because GetAttribute returns an empty string.
                data.HardingFpaLibraryVersion = Version + libraryVersion;
            }

            // The abort check runs after the certificate block so that an aborted job overrides
            // PASSED or FAILED. Any of these three statuses, in any letter case, yields the
            // processing-aborted text.
            if (data.JobStatus.Equals(AbortedApplication, StringComparison.OrdinalIgnoreCase) ||
                data.JobStatus.Equals(AbortedUser, StringComparison.OrdinalIgnoreCase) ||
                data.JobStatus.Equals(AbortedTemplate, StringComparison.OrdinalIgnoreCase))
            {
                data.MaterialStatus = ProcessingAbortedStr;
            }

            // Video Navigator
            XPathNavigator videoNavigator = rootNavigator.SelectSingleNode("/AuroraReport/Streams/StreamInfo[@StreamType='Video']");

            if (videoNavigator != null)
            {
                // Stream info
                data.StreamCode = videoNavigator.GetAttribute("StreamCode", "");
                // Values read here are shown as text without validation. A missing attribute shows
                // as empty.
                data.VideoStandard = videoNavigator.GetAttribute("Co", "");
                data.VideoScan = videoNavigator.GetAttribute("InterlacedMode", "");

                string width = videoNavigator.GetAttribute("FWidth", "");
                string height = videoNavigator.GetAttribute("FHeight", "");
                // For example, 1920 and 1080 give "1920 x 1080 pixels".
                data.FrameDimension = width + Cross + height + Pixels;

                string frameRate = videoNavigator.GetAttribute("FrameRate", "");
                // Zeros are trimmed only when there is a decimal point, so "30" stays "30". For
                // example, "25.000" becomes "25" and "29.970" becomes "29.97", then " fps" is
                // appended.
                if (frameRate.Contains("."))
                {
                    frameRate = frameRate.TrimEnd('0');
                    frameRate = frameRate.TrimEnd('.');
                }
                data.FrameRate = frameRate + Fps;

                string duration = videoNavigator.GetAttribute("RunTime", "");
                data.DurationOfMaterialTested = duration;

                // Each violation type has an ID in two numbering schemes, and both feed the same
                // counter, so a count is the sum of both. The call order also fixes the alert
                // table order: rows are grouped by alert ID, not sorted by time.
                AddPSEError(data, videoNavigator, AlertID4003_001, ErrorTypeLuminanceFlash);
                // Here 002 maps to spatial pattern and 003 to red flash, so the ID order differs
                // from the error type constants.
                AddPSEError(data, videoNavigator, AlertID4003_002, ErrorTypeSpatialPattern);
                AddPSEError(data, videoNavigator, AlertID4003_003, ErrorTypeRedFlash);
                AddPSEError(data, videoNavigator, AlertID4003_004, ErrorTypeExtendedFailure);

                AddPSEError(data, videoNavigator, AlertID7685_251, ErrorTypeLuminanceFlash);
                AddPSEError(data, videoNavigator, AlertID7685_252, ErrorTypeSpatialPattern);
                AddPSEError(data, videoNavigator, AlertID7685_253, ErrorTypeRedFlash);
                AddPSEError(data, videoNavigator, AlertID7685_254, ErrorTypeExtendedFailure);
            }

            return data;
        }

        /// <summary>
        /// Parse PSE error related to each error type
        /// </summary>
        /// <param name="data">pse data related to report generation</param>
        /// <param name="streamInfoNavigator">streamInfo xml node path</param>
        /// <param name="alertID">Alert ID corresponding to the error type </param>
        /// <param name="errorType">Error Type corresponding to error alert Id </param>
        private void AddPSEError(PseData data, XPathNavigator streamInfoNavigator, string alertID, int errorType)
        {
            // Matches Im elements whose Rn attribute equals the alert ID exactly, including the
            // four-digit suffix of the 7685 IDs.
            string pseErrorCodePath = "ComplianceCheck/Im[@Rn='" + alertID + "']";

            // Time Stamps
            XPathNodeIterator pseNode = streamInfoNavigator.Select(pseErrorCodePath);
            if (pseNode != null)
            {
                foreach (XPathNavigator pse in pseNode)
                {
                    string typeError = pse.GetAttribute("T", "");

                    XPathNodeIterator rangeNodeIter = pse.Select("Ranges/Range");

                    if (rangeNodeIter != null)
                    {
                        while (rangeNodeIter.MoveNext())
                        {
                            XPathNavigator rangeNodeNav = rangeNodeIter.Current;
                            // A Range with no child elements is skipped entirely. It adds no alert
                            // row and no count. Each kept Range counts once, so one Im element
                            // with three ranges adds three.
                            if (rangeNodeNav.HasChildren)
                            {
                                AlertDetail detail = new AlertDetail();

                                string message = rangeNodeNav.GetAttribute("Message", "");

                                this.FillAlerts(data, rangeNodeNav, detail, message, typeError);

                                // The error type only chooses which counter to increment. A value
                                // outside the four constants would add the alert without counting
                                // it.
                                if (errorType == ErrorTypeLuminanceFlash)
                                {
                                    data.LuminanceFlashCount++;
                                }
                                else if (errorType == ErrorTypeRedFlash)
                                {
                                    data.RedFlashCount++;
                                }
                                else if (errorType == ErrorTypeSpatialPattern)
                                {
                                    data.SpatialPatternCount++;
                                }
                                else if (errorType == ErrorTypeExtendedFailure)
                                {
                                    data.ExtendedFailureCount++;
                                }

                                data.Alerts.Add(detail);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FillAlert to fill on the basis of xml node details
        /// </summary>
        /// <param name="data">contains pse Data</param>
        /// <param name="rangeNodeNav">xml node path which contains details of pse data</param>
        /// <param name="detail">alert model containing thumnail path, start time , message and level</param>
        /// <param name="message">message tag in xml node</param>
        /// <param name="type">level of error</param>
        private void FillAlerts(PseData data, XPathNavigator rangeNodeNav, AlertDetail detail, String message, String type)
        {
            // Details
            detail.Details = message;

            // Level
            if (ErrorStr.Equals(type, StringComparison.OrdinalIgnoreCase))
            {
                detail.Level = AlertErrorImg;
            }
            else
            {
                detail.Level = AlertErrorImg;
            }

            // StartsAt
            XPathNavigator startTimeNav = rangeNodeNav.SelectSingleNode("StartsAt");
            if (startTimeNav != null)
            {
                string start = startTimeNav.GetAttribute("TCR", "");
                string frame = startTimeNav.GetAttribute("Fr", "");
                // The path is relative to the HTML file, which is written into the report folder.
                // The thumbnails must therefore sit in an images folder beside it. For example,
                // stream code 2 and frame 300 give "./images/video_s2_f300.png". Without a
                // StartsAt node, neither Thumbnail nor Start is set.
                detail.Thumbnail = ImagesFolder + ThumbnailPrefix + data.StreamCode + ThumbnailFramePrefix + frame + ThumbnailSuffix;
                detail.Start = start;
            }

            // EndsAt
            XPathNavigator endTimeNav = rangeNodeNav.SelectSingleNode("EndsAt");
            if (endTimeNav != null)
            {
                string end = endTimeNav.GetAttribute("TCR", "");
                detail.End = end;
            }
        }

        /// <summary>
        /// Convert FPA version based on V2.6U21 to V1.3AU1 match
        /// </summary>
        /// <param name="fpaVersion"> version of fpa</param>
        /// <returns> modified version </returns>
        private String convertFPAVersion(String fpaVersion)
        {
            string convertedVersion = FPA + fpaVersion;
            try
            {
                int index = fpaVersion.IndexOf(' ');
                if (index != -1)
                {
                    string version = fpaVersion.Substring(0, index);
                    convertedVersion = FPA + version;
                }
            }
            catch
            {
            }
            return convertedVersion;
        }

        /// <summary>
        ///  Years, months and days can be separated by hyphens “-”, dates and times are separated by “T.”
        /// </summary>
        /// <param name="date"> retrieved date</param>
        /// <returns> modified date based on above rule</returns>
        private String convertDateOfAnalysis(String date)
        {
            string convertedDate = date;
            try
            {
                // Only input that matches the exact pattern is changed: the space between date and
                // time becomes "T". Anything else, or a parse failure, returns the input
                // unchanged. With a null provider, parsing and formatting follow the current
                // culture.
                convertedDate = DateTime.ParseExact(date, "yyyy-MM-dd HH:mm:ss", null).ToString("yyyy-MM-ddTHH:mm:ss");
            }
            catch
            {
            }
            return convertedDate;
        }

        /// <summary>
        /// This method creates all the HTML content that will be converted to the PDF file.
        /// </summary>
        /// <param name="data">The PSE data to use to create the HTML content</param>
        /// <returns>The string representing the HTML content</returns>
        private StringWriter GetHtmlContent(PseData data)
        {
            StringWriter stringWriter = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(stringWriter);

            writer.Write(@"<!DOCTYPE html>");
            writer.AddAttribute(@"lang", "en");
            writer.AddAttribute(@"xmlns", "http://www.w3.org/1999/xhtml");
            // HtmlTextWriter applies attributes queued with AddAttribute to the next
            // RenderBeginTag. Each AddAttribute call must therefore come right before the tag it
            // styles.
            writer.RenderBeginTag(@"html");

            CreateHtmlHeader(ref writer);

            writer.RenderBeginTag(@"body");

            CreateTitle(ref writer);

            CreateInfoTable(writer, data);

            CreateStatusTable(writer, data);

            CreateSummaryTable(writer, data);

            // Every stored alert increments one of the four counters, so the table is omitted
            // exactly when there are no alerts.
            if (data.LuminanceFlashCount > 0 || data.RedFlashCount > 0 || data.SpatialPatternCount > 0 || data.ExtendedFailureCount > 0)
            {
                CreateAlertTable(writer, data);
            }

            writer.RenderEndTag(); // body
            writer.RenderEndTag(); // html
            // Closing a StringWriter keeps its buffer, so the caller can still call ToString on
            // the returned writer.
            stringWriter.Close();

            return stringWriter;
        }

        /// <summary>
        /// This method creates the html header
        /// </summary>
        /// <param name="writer">Writter to use</param>
        private void CreateHtmlHeader(ref HtmlTextWriter writer)
        {
            writer.RenderBeginTag(@"head");

            writer.AddAttribute(@"charset", "utf-8");
            writer.RenderBeginTag(@"meta");
            writer.RenderEndTag();

            writer.RenderBeginTag(@"title");
            writer.RenderEndTag();

            writer.RenderEndTag(); // head
        }

        /// <summary>
        /// This method creates the title for the report
        /// </summary>
        /// <param name="writer">Writter to use</param>
        private void CreateTitle(ref HtmlTextWriter writer)
        {
            writer.AddAttribute(@"style", @"text-align:center");
            writer.RenderBeginTag(@"h1");
            writer.Write("PSE TEST CERTIFICATE");
            writer.RenderEndTag();

            writer.AddAttribute(@"style", @"text-align:center");
            writer.RenderBeginTag(@"h3");
            writer.WriteLine("Results of Analysis by Obratia Aurora using Harding FPA Flash and Pattern Analyser OEM library for Compliance with Ofcom Guidance for Licensees on Flashing Images and Regular Patterns in Television (OfcomCode December 2009). Analysis Results also comply with ITU-R BT.1702.");
            writer.RenderEndTag();

            writer.WriteBreak();
        }

        /// <summary>
        /// This method creates the information table found at the start of the report with details about the sample.
        /// </summary>
        /// <param name="writer">Writter to use</param>
        /// <param name="data">Data containing information to insert into the table</param>
        private void CreateInfoTable(HtmlTextWriter writer, PseData data)
        {
            writer.AddAttribute(@"style", "width:100%;");
            writer.RenderBeginTag(@"table");

            this.AddInfoRow(writer, "FPA MANUFACTURER", data.FpaManufacturer, true);
            this.AddInfoRow(writer, "AURORA VERSION", data.AuroraVersion, false);
            this.AddInfoRow(writer, "FPA VERSION", data.FpaVersion, true);
            this.AddInfoRow(writer, "HARDING FPA LIBRARY VERSION", data.HardingFpaLibraryVersion, false);
            this.AddInfoRow(writer, "PROCESSING HOST", data.ProcessingHost, true);
            this.AddInfoRow(writer, "DATE OF ANALYSIS", data.DateOfAnalysis, false);
            this.AddInfoRow(writer, "FILE NAME", data.FileName, true);
            this.AddInfoRow(writer, "DURATION OF MATERIAL TESTED", data.DurationOfMaterialTested, false);
            this.AddInfoRow(writer, "VIDEO STANDARD", data.VideoStandard, true);
            this.AddInfoRow(writer, "VIDEO SCAN", data.VideoScan, false);
            this.AddInfoRow(writer, "FRAME DIMENSIONS", data.FrameDimension, true);
            this.AddInfoRow(writer, "FRAME RATE", data.FrameRate, false);

            writer.RenderEndTag();
            writer.WriteBreak();
            writer.WriteBreak();
        }

        /// <summary>
        /// This method creates the material status table found in the report, under the information table
        /// </summary>
        /// <param name="writer">Writter to use</param>
        /// <param name="data">The alert data used to create the table</param>
        private void CreateStatusTable(HtmlTextWriter writer, PseData data)
        {
            writer.AddAttribute(@"style", "width:100%;font-size:22px");
            writer.RenderBeginTag(@"table");

            this.AddStatusRow(writer, "MATERIAL STATUS", data.MaterialStatus);

            writer.RenderEndTag();
            writer.WriteBreak();
        }

        /// <summary>
        /// This method creates the summary table stating how many incidents in each category occurred
        /// </summary>
        /// <param name="writer">Writter to use</param>
        /// <param name="data">The data to use to create the summary table</param>
        private void CreateSummaryTable(HtmlTextWriter writer, PseData data)
        {
            writer.RenderBeginTag(@"h2");
            writer.Write("Summary of Results");
            writer.RenderEndTag();

            writer.AddAttribute(@"style", "width:70%; border: 2px solid black; border-collapse: collapse;");
            writer.RenderBeginTag(@"table");

            this.AddSummaryHeaderRow(writer, "Type of Violation", "Number of Violations");
            this.AddSummaryRow(writer, "Luminance Flash (Ofcom Para 3)", data.LuminanceFlashCount);
            this.AddSummaryRow(writer, "Red Flash (Ofcom Para 3)", data.RedFlashCount);
            this.AddSummaryRow(writer, "Spatial Pattern (Ofcom Para 5)", data.SpatialPatternCount);
            this.AddSummaryRow(writer, "Extended Failure (Ofcom Para 2)", data.ExtendedFailureCount);

            writer.RenderEndTag();
        }

        /// <summary>
        /// This method creates the alert table, containing details of alerts found during analysis.
        /// </summary>
        /// <param name="writer">Writter to use</param>
        /// <param name="data">Data containing alerts to be in table</param>
        private void CreateAlertTable(HtmlTextWriter writer, PseData data)
        {
            writer.WriteBreak();
            writer.AddAttribute(@"style", "margin-bottom: 0px; margin-top: 0px;");
            writer.RenderBeginTag(@"h2");
            writer.Write("Alert Details");
            writer.RenderEndTag();

            writer.WriteBreak();

            writer.AddAttribute(@"style", "width:100%; border-collapse: collapse;");
            writer.RenderBeginTag(@"table");

            this.AddAlertHeaderRow(writer);
            this.AddAlertRow(writer, data);                       
           
            writer.RenderEndTag();
            writer.WriteBreak();
        }

        /// <summary>
        /// An empty five-column row of fixed height, inserted between alert rows by AddAlertRow.
        /// The count argument does not affect its output.
        /// </summary>
        private void AddDummyAlertRow(HtmlTextWriter writer, int count)
        {
            writer.AddAttribute(@"style", "text-align:left; height:83px;");
            writer.RenderBeginTag(@"tr");

            // Spans all five alert table columns so the spacer row stays a single cell.
            writer.AddAttribute(@"colspan", "5");
            writer.RenderBeginTag(@"td");
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        private void AddAlertRow(HtmlTextWriter writer, PseData data)
        {
            int count = 0;
            foreach (AlertDetail detail in data.Alerts)
            {
                // count holds the number of rows already written. A spacer row goes in before
                // alert 19, 28, 37 and so on, every nine after the eighteenth. At count 9 the
                // first test fails, so no spacer comes before alert 10.
                if(count > 9 && count % 9 == 0)
                {
                    this.AddDummyAlertRow(writer, count);
                }

                count++;

                // Odd rows (1st, 3rd, ...) get the grey background and even rows stay white.
                // Column order must match AddAlertHeaderRow: Level, Start, End, Detail, Thumbnail.
                if (count % 2 == 0)
                {
                    writer.AddAttribute(@"style", "text-align:left; height:100px;");
                }
                else
                {
                    writer.AddAttribute(@"style", "background-color:#F0F0F0; text-align:left; height:100px;");
                }

                writer.RenderBeginTag(@"tr");

                // A font size of 0 in the image cells removes the blank line-box gap under the
                // inline image. The 140-pixel thumbnail fits the 145px column.
                writer.AddAttribute(@"align", "center");
                writer.AddAttribute(@"style", "text-align:center; font-size: 0;");
                writer.RenderBeginTag(@"td");
                writer.AddAttribute(@"width", LevelWidth);
                writer.AddAttribute(@"height", LevelHeight);
                writer.AddAttribute(@"src", detail.Level);
                writer.RenderBeginTag(@"img");
                writer.RenderEndTag(); // img
                writer.RenderEndTag(); // td

                writer.RenderBeginTag(@"td");
                writer.Write(detail.Start);
                writer.RenderEndTag();

                writer.RenderBeginTag(@"td");
                writer.Write(detail.End);
                writer.RenderEndTag();

                writer.RenderBeginTag(@"td");
                writer.Write(detail.Details);
                writer.RenderEndTag();

                writer.AddAttribute(@"style", "text-align:center; font-size: 0;");
                writer.RenderBeginTag(@"td");
                writer.AddAttribute(@"width", ThumbnailWidth);
                writer.AddAttribute(@"height", ThumbnailHeight);
                writer.AddAttribute(@"src", detail.Thumbnail);
                writer.RenderBeginTag(@"img");
                writer.RenderEndTag(); // img
                writer.RenderEndTag(); // td

                writer.RenderEndTag();
            }
        }
        
         
        /// <summary>
        /// The header column widths add up with the Detail column taking the remaining width. Cells
        /// in AddAlertRow must follow the same five-column order.
        /// </summary>
        private void AddAlertHeaderRow(HtmlTextWriter writer)
        {
            writer.AddAttribute(@"style", "text-align:center; background-color:#C0C0C0; height:31px;");
            writer.RenderBeginTag(@"tr");

            writer.AddAttribute(@"style", "border: 1px solid black; width:60px;");
            writer.RenderBeginTag(@"th");
            writer.RenderBeginTag(@"b");
            writer.Write("Level");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.AddAttribute(@"style", "border: 1px solid black; width:90px;");
            writer.RenderBeginTag(@"th");
            writer.RenderBeginTag(@"b");
            writer.Write("Start");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.AddAttribute(@"style", "border: 1px solid black; width:90px;");
            writer.RenderBeginTag(@"th");
            writer.RenderBeginTag(@"b");
            writer.Write("End");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.AddAttribute(@"style", "border: 1px solid black;");
            writer.RenderBeginTag(@"th");
            writer.RenderBeginTag(@"b");
            writer.Write("Detail");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.AddAttribute(@"style", "border: 1px solid black; width:145px;");
            writer.RenderBeginTag(@"th");
            writer.RenderBeginTag(@"b");
            writer.Write("Thumbnail");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        /// <summary>
        /// This method adds a column to the info table with the specified parameters.
        /// The table is two column so that the left column is a tag and right column is the descriptor
        /// </summary>
        /// <param name="writer">Writter to use.</param>
        /// <param name="leftColumn">Left column test.</param>
        /// <param name="rightColumn">Right column test.</param>
        /// <param name="isColor">Indication if the row needs to be colored or not.</param>
        private void AddInfoRow(HtmlTextWriter writer, string leftColumn, string rightColumn, bool isColor)
        {
            // The caller alternates isColor, so the first, third and later odd rows are shaded.
            if (isColor)
                writer.AddAttribute("style", "background-color:#F0F0F0; height:40px;");
            else
                writer.AddAttribute("style", "height:40px;");

            writer.RenderBeginTag("tr");

            writer.AddAttribute(@"style", "width:300px;");
            writer.RenderBeginTag("td");
            writer.RenderBeginTag(@"b");
            writer.Write(leftColumn);
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag("td");
            writer.Write(rightColumn);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        /// <summary>
        /// This method adds a status row, this is to style the status row differently
        /// </summary>
        /// <param name="writer">Writter to use.</param>
        /// <param name="leftColumn">Left column text for the row</param>
        /// <param name="rightColumn">Right column text for the row</param>
        private void AddStatusRow(HtmlTextWriter writer, string leftColumn, string rightColumn)
        {
            writer.AddAttribute(@"style", "text-align:left;height:50px;");
            writer.RenderBeginTag("tr");

            writer.AddAttribute(@"style", "width:300px;");
            writer.RenderBeginTag("td");
            writer.RenderBeginTag(@"b");
            writer.Write(leftColumn);
            writer.RenderEndTag();
            writer.RenderEndTag();

            // Green for PASSED, red for FAILED, and orange for anything else, including the
            // processing-aborted text. Matching ignores case.
            if (PassedStr.Equals(rightColumn, StringComparison.OrdinalIgnoreCase))
            {
                writer.AddAttribute(@"style", "color:#3CB371;");
            }
            else if (FailedStr.Equals(rightColumn, StringComparison.OrdinalIgnoreCase))
            {
                writer.AddAttribute(@"style", "color:#FF0000;");
            }
            else
            {
                writer.AddAttribute(@"style", "color:#FFA500;");
            }

            writer.RenderBeginTag("td");
            writer.Write(rightColumn);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        /// <summary>
        /// This method adds the summary table header to the summary table
        /// </summary>
        /// <param name="writer">Writter to use.</param>
        /// <param name="leftColumn">Left column text for the row</param>
        /// <param name="rightColumn">Right column text for the row</param>
        private void AddSummaryHeaderRow(HtmlTextWriter writer, string leftColumn, string rightColumn)
        {
            writer.AddAttribute(@"style", "text-align:center; background-color:#C0C0C0; height:40px;");
            writer.RenderBeginTag("tr");
            writer.AddAttribute(@"style", "border: 2px solid black;");
            writer.RenderBeginTag("th");
            writer.Write(leftColumn);
            writer.RenderEndTag();

            writer.AddAttribute(@"style", "border: 2px solid black;");
            writer.RenderBeginTag("th");
            writer.Write(rightColumn);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        /// <summary>
        /// This method adds a row to the summary table
        /// </summary>
        /// <param name="writer">Writter to use.</param>
        /// <param name="leftColumn">Left column text for the row</param>
        /// <param name="rightColumn">Right column text for the row</param>
        private void AddSummaryRow(HtmlTextWriter writer, string leftColumn, int rightColumn)
        {
            writer.AddAttribute(@"style", "text-align:center; border: 1px solid black; height:40px;");
            writer.RenderBeginTag("tr");
            writer.AddAttribute(@"style", "border: 2px solid black;");
            writer.RenderBeginTag("td");
            writer.Write(leftColumn);
            writer.RenderEndTag();

            writer.AddAttribute(@"style", "border: 2px solid black;");
            writer.RenderBeginTag("td");
            // The count is always followed by " incidents", so zero shows as "0 incidents".
            string text = rightColumn + " incidents";
            writer.Write(text);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }
    }

    /// <summary>
    /// One row of the alert table. Level and Thumbnail are image paths relative to the HTML file,
    /// and Start, End and Details are written into the cells as read.
    /// </summary>
    public class AlertDetail
    {
        /// <summary>
        /// Level of alert.
        /// </summary>
        public string Level;

        /// <summary>
        /// The beginning time for alert
        /// </summary>
        public string Start;

        /// <summary>
        /// The ending time for alert
        /// </summary>
        public string End;

        /// <summary>
        /// The message detail for alert
        /// </summary>
        public string Details;

        /// <summary>
        /// A thumbnail to use for the alert.
        /// </summary>
        public string Thumbnail;
    }
}
