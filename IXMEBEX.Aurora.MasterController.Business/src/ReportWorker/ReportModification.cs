/*
 * Edits a report XML file in place and prunes unreferenced images from a report folder. The two
 * Add methods read the whole file, parse it, append one child element to the first AuroraReport
 * element and save over the same path. They return without writing if the file is missing, empty
 * or has no AuroraReport element. The cleanup method reads Report.xml and walks its elements in
 * document order, building expected image paths from each StreamInfo and the StartsAt elements
 * after it. It then deletes files in the Images folder that match none of those paths, sparing
 * luma_histogram and _poster.png files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.ReportWorker {
  public class ReportModification : IReportModification {

    /// <summary>
    /// Created on the first GetInstance call and returned by every later call.
    /// </summary>
    private static ReportModification _instance;

    /// <summary>
    /// Private, so GetInstance is the only way to obtain an instance.
    /// </summary>
    private ReportModification() {
    }

    public static ReportModification GetInstance() {
      if (_instance == null) {
        _instance = new ReportModification();
      }

      return _instance;
    }


    /// <summary>
    /// Adds the template move locations.
    /// </summary>
    /// <param name="reportFilePath">The report file path.</param>
    /// <param name="successPath">The success path.</param>
    /// <param name="failPath">The fail path.</param>
    /// <param name="outputFilePath">The output file path.</param>
    public void AddTemplateMoveLocations(string reportFilePath, string successPath, string failPath, string outputFilePath) 
	{
      string xmlString = string.Empty;
      // An empty or null output path skips the method entirely, so nothing is read or written.
      if (!string.IsNullOrEmpty(outputFilePath)) {
        if (!File.Exists(reportFilePath)) {
          return;
        }

        using (StreamReader reader = new StreamReader(reportFilePath)) {
          xmlString = reader.ReadToEnd();
        }

        if (xmlString.Length <= 0) {
          return;
        }

        // XDocument.Parse throws on malformed XML, and nothing here catches it, so the exception
        // reaches the caller.
        XDocument newReportXml = XDocument.Parse(xmlString);

        if (newReportXml.Descendants("AuroraReport").FirstOrDefault() == null) {
          return;
        }
        // XAttribute does not accept a null value, so missing paths are written as empty
        // attributes instead.
        if (successPath == null) {
          successPath = "";
        }
        if (failPath == null) {
          failPath = "";
        }

                // Descendants also matches the root itself. Each call appends another element, so
                // two calls leave two TemplateMoveLocations entries.
                newReportXml.Descendants("AuroraReport").FirstOrDefault().Add(new XElement("TemplateMoveLocations", 
                    new XAttribute("TemplatePassPath", successPath),
                    new XAttribute("TemplateFailPath", failPath),
                    new XAttribute("FileFinalOutputPath", outputFilePath)));                    
        // Overwrites the file that was read.
        newReportXml.Save(reportFilePath);
      }
    }


    /// <summary>
    /// Adds the Decision Engine generated move information.
    /// </summary>
    /// <param name="reportFilePath">The report file path.</param>
    /// <param name="destinationPath">The path the file was moved to.</param>
    /// <param name="moveReason">The reason the file was moved.</param>
    public void AddDecisionEngineMoveInformation(string reportFilePath, string destinationPath, string moveReason) {
      string xmlString = string.Empty;
      // An empty destination skips the method. The Length check needs a non-null destinationPath,
      // and XAttribute needs a non-null moveReason.
      if (destinationPath.Length > 0) {
        if (!File.Exists(reportFilePath)) {
          return;
        }

        using (StreamReader reader = new StreamReader(reportFilePath)) {
          xmlString = reader.ReadToEnd();
        }

        if (xmlString.Length <= 0) {
          return;
        }

        XDocument newReportXml = XDocument.Parse(xmlString);

        if (newReportXml.Descendants("AuroraReport").FirstOrDefault() == null) {
          return;
        }

                newReportXml.Descendants("AuroraReport").FirstOrDefault().Add(new XElement("DecisionEngineMoveInfo", 
                    new XAttribute("DestinationPath", destinationPath),
                    new XAttribute("MoveReason", moveReason)));
        newReportXml.Save(reportFilePath);
      }
    }


    #region Non-Essential Processes

        /// <summary>
        /// Cleans the report images.
        /// </summary>
        /// <param name="reportFolderPath">The report folder path.</param>
        public void cleanReportImages(string reportFolderPath) 
        {
            // Report.xml is expected directly inside the given folder.
            string reportDataPath = reportFolderPath + @"/Report.xml";
            string xmlString = string.Empty;
            bool fileFound;

            if(reportFolderPath.Length > 0 && File.Exists(reportDataPath)) 
            {
                using(StreamReader reader = new StreamReader(reportDataPath)) 
                {
                    xmlString = reader.ReadToEnd();
                    reader.Close();
                }

                if(xmlString.Length > 0) 
                {
                    XDocument report = XDocument.Parse(xmlString);
                    List<string> savedFiles = new List<string>();
                    // Holds the image name prefixes of the most recent StreamInfo. Slot 0 is the
                    // main prefix; slot 1 is used only for audio's corrected images. The array
                    // lives outside the loop so each StartsAt uses the StreamInfo that precedes
                    // it. Until one is seen, both slots are null.
                    string[] streamTypes = new string[2];

                    foreach(XElement element in  report.Root.Descendants()) 
                    {
                       if(element.HasAttributes && element.Name != default(XName) && element.Name == "StreamInfo")
                       {
                            if(element.Attribute("StreamType") != null && element.Attribute("StreamCode") != null)
                            {
                                // Cleared first, so a stream type other than Video or Audio yields
                                // empty prefixes rather than stale ones.
                                streamTypes[0] = string.Empty;
                                streamTypes[1] = string.Empty;

                                // For example, Video with StreamCode 2 gives "video_s2", and Audio
                                // with StreamCode 3 gives "audio_s3" and "audioCorrected_s3".
                                if(element.Attribute("StreamType").Value == "Video")
                                {
                                   streamTypes[0] = "video_s" + element.Attribute("StreamCode").Value;
                                }
                                else if(element.Attribute("StreamType").Value == "Audio")
                                {
                                    streamTypes[0] = "audio_s" + element.Attribute("StreamCode").Value;
                                    streamTypes[1] = "audioCorrected_s" + element.Attribute("StreamCode").Value;
                                }
                            }
                       }
                       else if(streamTypes.Length > 0 && element.Name == "StartsAt"){                              
                            if(element.Attribute("Fr") != null){
                              // For example, folder "R", prefix "video_s2" and Fr 150 give
                              // "R/Images\video_s2_f150.png".
                              string fileName = reportFolderPath + @"/Images\" + streamTypes[0] + "_f" + element.Attribute("Fr").Value + ".png";
                              savedFiles.Add(fileName);

                                // Only audio streams fill slot 1. A null slot, before any
                                // StreamInfo, also passes this test.
                                if(streamTypes[1] != string.Empty) 
                                {
                                  savedFiles.Add(reportFolderPath + @"/Images\" + streamTypes[1] + "_f" + element.Attribute("Fr").Value + ".png");
                                }
                            }
                       }

                   }

                   string directoryPath = reportFolderPath + "/Images";
                   string[] files;
                   string fileSubName;
                  if(Directory.Exists(directoryPath)) {
                    files = Directory.GetFiles(directoryPath);
                    if(files.Length > 0) 
                    {
                     // If no image is referenced, every file except luma_histogram and _poster.png
                     // files is deleted.
                     if(savedFiles.Count() == 0) 
                     {
  
                        for(int i = 0; i < files.Length; i++) 
                        {
                            string fName = Path.GetFileName(files[i]);
                            if(File.Exists(files[i]) && !fName.StartsWith("luma_histogram") && !fName.EndsWith("_poster.png"))
                            {
                                // Delete failures are swallowed, so one locked file does not stop
                                // the rest.
                                try {
                                   File.Delete(files[i]);
                                } catch {

                                }
                            }           
                        }

                        return;
                     }

                     for(int  x = 0; x < files.Length; x++) 
                     {
                         fileFound = false;

                         // Distinct drops paths added more than once for the same stream and
                         // frame.
                         foreach(string savedFile in savedFiles.Distinct()) 
                         {
                             fileSubName = Path.GetFileName(files[x]);
                            
                             // The file is kept only if its full path from GetFiles equals a built
                             // path character for character, separators included.
                             if(fileSubName.StartsWith("luma_histogram") || fileSubName.EndsWith("_poster.png") || files[x].Equals(savedFile) ) 
                             {
                                 fileFound = true;
                                 break;
                             }
                         }

                         if(!fileFound) 
                         {
                             // As above, a failed delete is ignored and the loop moves on.
                             try {
                                if(File.Exists(files[x]))
                                {    
                                  File.Delete(files[x]);
                                }
                            } catch {
                             
                            }
                          }
                     }
                    }
                  }
                }
            }
        }
        #endregion
    }
}
