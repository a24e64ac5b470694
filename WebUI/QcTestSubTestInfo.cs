using AuroraProfile.QCTests;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// Holds a QC test code together with its subtests.
/// </summary>
[DataContract]
public class QcTestSubTestInfo
{
    /// <summary>
    /// IsRequired makes deserialization fail when this member is absent from the incoming data.
    /// </summary>
    [DataMember(IsRequired = true)]
    public string TestCode { get; set; }

    /// <summary>
    /// Also required; an absent member fails deserialization, though an explicit null may still
    /// arrive.
    /// </summary>
    [DataMember(IsRequired = true)]
    public List<Subtest> Subtests { get; set; }
}
