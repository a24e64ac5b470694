/*
 * Loads an assembly from a path at runtime, finds a named type in it and calls that type's
 * six-string media-info method on a new instance, returning the result as text. The
 * MarshalByRefObject base lets callers use it across application domains by proxy.
 */
using System;
using System.Reflection;
using System.Xml.XPath;
using System.Security.Cryptography;








namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
	public class MediaInfoLoader : MarshalByRefObject, MediaInfoLoaderInterface
	{
		/// <summary>
		/// The six arguments after typeName are passed to the loaded method in this order.
		/// </summary>
		public string GetMediaInfoXml(string assemblyFilePath, string typeName, string encryptionKey, string checkSideCarFiles, string filePath, string imfDatabaseXmlFilePath,
		  string signatureVersion, string sessionTokens)
		{
			string xmlString;
			Assembly assemblyObj = Assembly.LoadFrom(assemblyFilePath);
			Type typeObj = assemblyObj.GetType(typeName);

			//Get the media info building method of the type.
			MethodInfo methodInfoObj = typeObj.GetMethod(BuildMediaInfoXmlMethod, new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });


			// Only a public method with exactly six string parameters matches.
			if (methodInfoObj == null)
			{
				throw new Exception("No such method exists.");
			}

			//Invoke the media info building method.
			object retObj = methodInfoObj.Invoke(Activator.CreateInstance(typeObj), new object[] { encryptionKey, checkSideCarFiles, filePath, imfDatabaseXmlFilePath,signatureVersion,sessionTokens});

			xmlString = retObj.ToString();

			return xmlString;
		}

		/// <summary>
		/// The name must match the target type's method exactly for the reflection lookup to
		/// succeed.
		/// </summary>
		private static string BuildMediaInfoXmlMethod = "BuildMediaInfoXmlWithKey";
	}
}
