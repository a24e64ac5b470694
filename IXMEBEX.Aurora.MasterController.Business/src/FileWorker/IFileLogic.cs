/*
 * Moves a file using parameters supplied beforehand; MoveFile returns a bool.
 */
namespace IXMEBEX.Aurora.MasterController.Business.FileWorker
{
    public interface IFileLogic
    {
        void InitializeMoveParameters(string source, string destination, string containerName);

        bool MoveFile();
    }
}
