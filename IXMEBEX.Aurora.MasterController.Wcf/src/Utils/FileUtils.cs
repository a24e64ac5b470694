using System;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;
using IXMEBEX.Aurora.Shared.Errors;
using System.Diagnostics;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using System.Collections.Specialized;
namespace IXMEBEX.Aurora.MasterController.Wcf.Utils
{
    public class FileUtils
    {
        public const String LOCAL_FILE_PROTOCOL = "file://";
        public const String HTTP_PROTOCOL = "http://";
        public const String HTTPS_PROTOCOL = "https://";
                          
        public static string validateFileUrl(String urlString)
        {
            // http and https URLs, matched case-insensitively, are returned as given and skip
            // decoding and every rewrite below.
            if (urlString.ToLower().StartsWith(HTTP_PROTOCOL) || urlString.ToLower().StartsWith(HTTPS_PROTOCOL))
            {
                return urlString;
            }
            string decodeUrl = null;
            try
            {
                // If decoding throws, decodeUrl stays null and the original string is used from
                // here on.
                decodeUrl = HttpUtility.UrlDecode(urlString);
            }
            catch (Exception)
            {
                EventLogger.WriteToEventLog("Error in parsing url " + urlString + ". Using the orginal URL",
                    "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                decodeUrl = null;
            }

            if (decodeUrl != null)
                urlString = decodeUrl;
            if (urlString.ToLower().StartsWith("file") && urlString.IndexOf("://") == -1)
            {
                urlString = urlString.Replace("file:", LOCAL_FILE_PROTOCOL);
            }

            if (urlString.ToLower().StartsWith("smb://"))
            {
                String substr = urlString.Substring(6);
                substr = substr.Replace('/', '\\');
                urlString = "\\\\" + substr;
            }

            EventLogger.WriteToEventLog("urlString " + urlString, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            if (urlString.ToLower().StartsWith(LOCAL_FILE_PROTOCOL))
            {
                if (IsPathUNC(urlString))
                {
                    String path = urlString.Substring(LOCAL_FILE_PROTOCOL.Length);
                    urlString = path.Replace('/', Path.DirectorySeparatorChar);
                }
                else
                {
                    int index = getDriveLetterIndex(urlString);
                    if (index != -1)
                    {
                        urlString = new StringBuilder(urlString).Insert((index + 1), ":").ToString();
                    }
                
                }
            }
            string ret = modifyMediaLocationPath(toIxtavikPath(urlString));

            char lastChar = ret[ret.Length - 1];
            // Only one trailing separator is removed.
            if ((lastChar == '\\') || ((lastChar == '/'))) //remove last chars '\' or '/' for directory
            {
                ret = ret.Substring(0, (ret.Length - 1));
            }
            return ret;
        }

        public static Boolean IsPathUNC(String urlString)
        {
            Boolean retVal = false;
            // The scan starts at index 6, just past "file:/", and skips any further slashes to
            // reach the first path segment.
            for (int i = ("file:/").Length; i < urlString.Length; i++)
            {
                char chr = urlString[i];
                if (chr != '\\' && chr != '/')
                {
                    // If no '/' follows the segment, the segment runs to the end of the string.
                    int segmentEnd = urlString.IndexOf('/', i);
                    if (segmentEnd == -1)
                        segmentEnd = urlString.Length;
                    int pathLength = segmentEnd - i;
                    String path = urlString.Substring(i, pathLength);
                    if (path.Length <= 1 || (path.Length == 2 && path[1] == ':')) // Single letter path, or letter and colon, means it's a drive :/c:/. /network/drive is also possible
                      break;
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        public static int getDriveLetterIndex(String urlString)
        { 
            // Returns the index of the first non-slash character after "file:/" when the next
            // character is not ':'. It returns -1 when a drive colon is already there or when only
            // slashes follow.
            for (int i = ("file:/").Length; i < urlString.Length; i++)
            {
               char chr = urlString[i];
               if (chr != '\\' && chr != '/')
               {
                    chr = urlString[i+1];
                    if (chr == ':') //a drive letter already exists exists other than the root "/" example file:///d:/  new /c or /root follows after :/
                    {
                        return -1; //no drive required.. goto end of method to return -1
                    }
                    return i;
                    
                }
            }
            return -1;
        }

        public static String toIxtavikPath(String filename)
        {
            if(filename != null)
            {
                if((filename.Length > 1 && filename[1] == ':') || //check  if the filename begins with a drive letter example c:/ c:\ etc..
                    (filename.Length > 0 && filename[0] == '/')) //check for root /folder
                {
                    filename = LOCAL_FILE_PROTOCOL + filename ;
                }
            }
            if (filename != null && filename.Length > 8 && filename[8] == ':')
            {
                if (filename.ToLower().StartsWith(LOCAL_FILE_PROTOCOL) == true)
                {
                    filename = filename.Replace('\\', '/');
                    filename = LOCAL_FILE_PROTOCOL + filename.Substring(7,1).ToUpper() + filename.Substring(8);
                }
            }
            return filename;
        }

        public static String modifyMediaLocationPath(String mediaLocationURL)
        {
            String ret = "";
            String originalPath = "";
            if (!string.IsNullOrEmpty(mediaLocationURL) && mediaLocationURL.ToLower().StartsWith(LOCAL_FILE_PROTOCOL))
            {
                originalPath = LOCAL_FILE_PROTOCOL;
                ret = originalPath;
                int fileProtocolIndex = mediaLocationURL.IndexOf(LOCAL_FILE_PROTOCOL);
                string pathStr = mediaLocationURL.Substring(fileProtocolIndex + LOCAL_FILE_PROTOCOL.Length);
                if (!string.IsNullOrEmpty(pathStr) && pathStr.Contains(":"))
                {
                    var splittedArray = pathStr.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string opString in splittedArray)
                    {
                        if (!string.IsNullOrEmpty(opString))
                        {
                            ret = ret + opString + "/";
                        }
                    }
                    return ret;
                }
            }
            return mediaLocationURL;
        }

        /// <summary>
        /// Checks if the file exists
        /// </summary>
        /// <param name="fileUrlPath"> URL Path of the file</param>
        /// <returns> returns true if the file exists, else false</returns>
        public static Boolean isValidFile(String fileUrlPath)
        {
            Boolean result = false;
            try
            {
                // For a local file URL, Uri.LocalPath gives the disk path. The file counts only if
                // it exists and its full name is at most 250 characters.
                if (fileUrlPath.StartsWith(LOCAL_FILE_PROTOCOL))
                {
                    Uri localUri = new Uri(fileUrlPath);
                    string filepath = localUri.LocalPath;
                    if (File.Exists(filepath))
                    {
                        FileInfo mediaFile = new FileInfo(filepath);
                        UInt64 fileLength = (UInt64)mediaFile.Length;
                        String fileFullName = mediaFile.FullName;
                        if (fileFullName.Length > 250)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (fileUrlPath.StartsWith(HTTP_PROTOCOL) || fileUrlPath.StartsWith(HTTPS_PROTOCOL))
                {
                    try
                    {
                        // URLs that need credentials are swapped for a path that carries them
                        // before the existence check.
                        if (JobLogic.Instance.IsFileNeedsCredentials(fileUrlPath))
                            fileUrlPath = JobLogic.Instance.GetS3PathWithCredential(fileUrlPath);

                        // When no stored entry matches, V4 signing and an empty session token are
                        // used.
                        var signatureVersion = "V4";
                        var sessionToken = "";
            
                        string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(fileUrlPath);
                        // Matching uses the path without credentials. The first stored entry wins
                        // if its endpoint URL prefixes the path and its bucket name appears in it.
                        var s3FilePathCredential = (from c in JobLogic.Instance.GetS3FilePathCredentials()
                                                    where pathWithoutCred.Contains(c.BucketName) && pathWithoutCred.StartsWith(c.EndpointUrl)
                                                    select c).FirstOrDefault();
                        if (s3FilePathCredential != null)
                        {
                            signatureVersion = s3FilePathCredential.SignatureVersion;
                            sessionToken = s3FilePathCredential.SessionTokens;
                        }

                        result = S3.checkObjectS3Exists(fileUrlPath, signatureVersion, sessionToken);
                    }
                    catch (Exception)
                    {
                        // Any failure in the S3 branch, including the credential lookups, yields
                        // false.
                        result = false;
                    }
                }
                else
                {
                    // Any other string must parse as a Uri. If parsing fails, the outer catch
                    // returns false.
                    Uri uri = new Uri(fileUrlPath);
                    if (uri.Scheme == Uri.UriSchemeFtp)
                    {
                        try
                        {
                            // An anonymous FTP check runs first. If it fails and stored
                            // credentials exist for the path, they are used for one retry.
                            // Otherwise the exception is rethrown and the outer catch turns it
                            // into false. result becomes true only if some check completes without
                            // throwing.
                            Ftp.CheckFileExistence(uri);
                        }
                        catch (Exception)
                        {
                            if (JobLogic.Instance.IsFileNeedsCredentials(fileUrlPath))
                            {
                                NameValueCollection credentailsForPath = JobLogic.Instance.GetCredentailsForPath(fileUrlPath);
                                if (credentailsForPath != null)
                                {
                                    Ftp.CheckFileExistence(fileUrlPath, credentailsForPath["UserName"], credentailsForPath["Password"]);
                                }
                                else
                                {
                                    throw;
                                }
                            }
                            else
                            {
                                throw;
                            }
                        }
                        result = true;
                    }
                    else if (fileUrlPath.StartsWith(@"\\")) //Unc file
                    {
                        FileInfo mediaFile = new FileInfo(fileUrlPath);
                        if (mediaFile.Exists && mediaFile.Length > 0)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Every exception ends here, including a null argument and rethrown FTP errors, so
                // this method reports failure only as false.
                result = false;
            }
            return result;
        }

}

/// <summary>
/// Each decoded byte goes through a small UTF-8 state machine. codePoint holds the bits gathered so
/// far, and left counts the continuation bytes still expected.
/// </summary>
public class UnicodeDecoder
    {
        /// <summary>
        /// RFC 3986 decoding leaves '+' as a literal plus sign.
        /// </summary>
        public static string decoderfc3986(string s)
        {
            return decode(s, false);
        }

        /// <summary>
        /// Form decoding turns '+' into a space.
        /// </summary>
        public static string decode(string s)
        {
            return decode(s, true);
        }


         /**
     * Decode given URL string using application/x-www-form-urlencoded decoding alorithm. All \
     * percent-encoded (%XX) UTF-8 characters are replaced with their Unicode representation and
     * optional '+' -> ' ' (space char) replacement is performed.
     * 
     * @param s
     *            encoded URL
     * @param xWwwFormUrlencoded
     *            <code>true</code> iff '+' has to be replaced with a space char
     * @return decoded URL string
     */
        private static string decode(string s, bool xWwwFormUrlencoded)
        {
            if (s == null)
            {
                return null;
            }
            StringBuilder b = new StringBuilder();
            int n = s.Length;
            int c = -1;
            
            int ch = 0;
            int codePoint = 0;
            int left = -1;

            int i = 0;
            for (; i < n; i++)
            {
                c = s[i];
                switch (c)
                {
                    case '%':
                        int d1, d2;
                        char c1, c2;
                        // The two characters after '%' are read as hex digits, case-insensitively,
                        // and masking with 0x0f keeps each digit within 0–15. For example, "%C3"
                        // gives d1=12, d2=3 and ch=0xC3.
                        c1 = s[++i];
                        d1 = Char.IsDigit(c1) ? (c1 - '0') : (10 + Char.ToLower(c1) - 'a');
                        d1 &= 0x0f;

                        c2 = s[++i];
                        d2 = Char.IsDigit(c2) ? (c2 - '0') : (10 + Char.ToLower(c2) - 'a');
                        d2 &= 0x0f;

                        ch = (d1 << 4) | d2;
                        break;

                    case '+':
                        if (xWwwFormUrlencoded)
                        {
                            ch = ' ';
                        }
                        else
                        {
                            ch = c;
                        }
                        break;

                    default:
                        ch = c;
                        break;
                }

                // A continuation byte (10xxxxxx) adds six bits to codePoint, and the char is
                // appended once the last expected byte arrives. Example: in %C3%A9, the lead byte
                // 0xC3 sets codePoint=3 and left=1. Then 0xA9 gives (3<<6)|0x29 = 0xE9, which is
                // 'é'.
                if ((ch & 0xc0) == 0x80)
                {
                    codePoint = (codePoint << 6) | (ch & 0x3f);
                    if (--left == 0)
                    {
                        b.Append((Char)codePoint);
                    }
                    continue;
                }

                // Values below 0x80 are appended directly as single characters.
                if ((ch & 0x80) == 0)
                {
                    b.Append((Char)ch);
                    continue;
                }

                // A lead byte keeps its payload bits and sets how many continuation bytes follow:
                // 110xxxxx expects one, 1110xxxx two and 11110xxx three. The 5-byte form and the
                // final 6-byte fallback follow the same pattern.
                if ((ch & 0xe0) == 0xc0)
                {
                    codePoint = ch & 0x1f;
                    left = 1;
                    continue;
                }

                if ((ch & 0xf0) == 0xe0)
                {
                    codePoint = ch & 0x0f;
                    left = 2;
                    continue;
                }

                if ((ch & 0xf8) == 0xf0)
                {
                    codePoint = ch & 0x07;
                    left = 3;
                    continue;
                }

                if ((ch & 0xfc) == 0xf8)
                {
                    codePoint = ch & 0x03;
                    left = 4;
                    continue;
                }

                codePoint = ch & 0x01;
                left = 5;
            }

            return b.ToString();
        }
       

        
    }
}
