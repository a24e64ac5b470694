/*
 * Holds one shared VUProcess object, created on the first read of Instance and reused after that.
 */
using System.Data.SqlClient;
using System.Xml.Serialization;
using IXMEBEX.Aurora.Web.Data;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    class VUProcess
    {
        /// <summary>
        /// Stays null until Instance is first read; never reset afterward.
        /// </summary>
        static VUProcess instance;
        public static VUProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VUProcess();
                }
                return instance;
            }
        }
    }
}
