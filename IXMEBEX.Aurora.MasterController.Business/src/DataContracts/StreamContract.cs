/*
 * Describes one stream of a job; JobContract holds a list of these in JobStreams. It records the
 * stream's ids, code, name, codec, a selection flag, PID, runtime, truncation, type and 4K
 * presence. Each member is a plain stored value and is required on the wire. Several values that
 * read like flags or numbers are kept as strings, so whoever fills them sets their format.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Stream Contract
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class StreamContract
    {
        private long _streamId;
        /// <summary>
        /// Id of the owning job; nothing here checks that it matches the JobContract whose list
        /// holds this stream.
        /// </summary>
        private long _jobId;
        private string _streamCode;
        private string _streamName;
        private string _codec;
        private bool _isSelected;
        private string _streamPID;
        /// <summary>
        /// Backs the Runtime member. The field, the property and the wire name differ, and the wire
        /// name comes only from the DataMember attribute, so renaming the field leaves messages
        /// unchanged.
        /// </summary>
        private string duration;
        /// <summary>
        /// Truncation and 4K presence are stored as strings, not booleans, and no parsing happens
        /// here, so they must be compared as text.
        /// </summary>
        private string _IsTruncated;
        private string _streamType;
        private string _is4KVideoInStream;

        /// <summary>
        /// Stream Id.
        /// </summary>
        [DataMember(Name = "StreamId", IsRequired = true, Order = 0)]
        public long StreamId
        {
            get { return _streamId; }
            set { _streamId = value; }
        }

        /// <summary>
        /// Job Id.
        /// </summary>
        [DataMember(Name = "JobId", IsRequired = true, Order = 1)]
        public long JobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }

        /// <summary>
        /// Stream Code.
        /// </summary>
        [DataMember(Name = "StreamCode", IsRequired = true, Order = 2)]
        public string StreamCode
        {
            get { return _streamCode; }
            set { _streamCode = value; }
        }

        /// <summary>
        /// Stream Name.
        /// </summary>
        [DataMember(Name = "StreamName", IsRequired = true, Order = 3)]
        public string StreamName
        {
            get { return _streamName; }
            set { _streamName = value; }
        }

        /// <summary>
        /// Codec Value.
        /// </summary> 
        [DataMember(Name = "Codec", IsRequired = true, Order = 4)]
        public string Codec 
        {
            get { return _codec; }
            set { _codec = value;}
        }

        /// <summary>
        /// IsSelected.
        /// </summary>
        [DataMember(Name = "IsSelected", IsRequired = true, Order = 5)]
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// Stream PID.
        /// </summary>
        [DataMember(Name = "StreamPID", IsRequired = true, Order = 6)]
        public string StreamPID
        {
            get { return _streamPID; }
            set { _streamPID = value; }
        }

        /// <summary>
        /// Duration.
        /// </summary>
        [DataMember(Name = "Runtime", IsRequired = true, Order = 7)]
        public string Runtime
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Is Stream Truncated.
        /// </summary>
        [DataMember(Name = "IsTruncated", IsRequired = true, Order = 8)]
        public string IsTruncated
        {
            get { return _IsTruncated; }
            set { _IsTruncated = value; }
        }

        /// <summary>
        /// Stream Type
        /// </summary>
        [DataMember(Name = "StreamType", IsRequired = true, Order = 9)]
        public string StreamType
        {
            get { return _streamType; }
            set { _streamType = value; }
        }

        /// <summary>
        /// 4K Video Present
        /// </summary>
        [DataMember(Name = "is4KVideoInStream", IsRequired = true, Order = 10)]
        public string Is4KVideoInStream
        {
            // The wire name starts with a lower-case letter, unlike the property. Data member
            // names are case-sensitive, so other parties must use is4KVideoInStream exactly.
            get { return _is4KVideoInStream; }
            set { _is4KVideoInStream = value; }
        }
    }
}
