using System;
using System.Linq;

namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// holds enriched info from VU's 
    /// </summary>
    [Serializable]
    public class SlaveAssemblyInfo
    {

        // IP + VU Version + Stream VU 
        private string _host = string.Empty;
        private string _slaveVersion = string.Empty;
        private string _VUVersion = string.Empty;
        private string _StreamVUVersion = string.Empty;

        #region GET SET PROPERTIES

        /// <summary>
        /// sets or gets host ip
        /// </summary>
        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }
        /// <summary>
        /// sets or gets slave version
        /// </summary>
        public string SlaveVersion
        {
            get { return _slaveVersion; }
            set { _slaveVersion = value; }
        }
        /// <summary>
        /// sets or gets VU version
        /// </summary>
        public string VUVersion
        {
            get { return _VUVersion; }
            set { _VUVersion = value; }
        }
        /// <summary>
        /// sets or gets stream VU version
        /// </summary>
        public string StreamVUVersion
        {
            get { return _StreamVUVersion; }
            set { _StreamVUVersion = value; }
        }
        #endregion
    }
}
