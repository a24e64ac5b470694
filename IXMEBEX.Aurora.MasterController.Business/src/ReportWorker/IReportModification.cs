/*
 * Modifies reports on disk given file or folder paths; only AddTemplateMoveLocations also takes a
 * separate output file path.
 */
namespace IXMEBEX.Aurora.MasterController.Business.ReportWorker
{
    public interface IReportModification
    {
        void AddTemplateMoveLocations(string reportFilePath, string successPath, string failPath, string outputFilePath);

        void AddDecisionEngineMoveInformation(string reportFilePath, string destinationPath, string moveReason);

        void cleanReportImages(string reportFolderPath);
    }
}
