namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
	/// <summary>
	/// A  interface for media info.
	/// </summary>
	public  interface  MediaInfoLoaderInterface
	{

        /// <summary>
        /// A method to get media info from media file.
        /// </summary>
        string GetMediaInfoXml(string assemblyFilePath, string typeName, string encryptionKey,
            string checkSideCarFiles, string filePath, string imfDatabaseXmlFilePath, string signatureVersion, string sessionTokens);
	}
}
