namespace IXMEBEX.Aurora.MasterController.Wcf.Utils
{
    /// <summary>
    /// Status codes the CeriTalk logic returns for jobs and media sets; the same codes name the
    /// messages of CeriTalkLogic.GetErrorMessage (CeritalkQualified checks them as literals).
    /// </summary>
    public static class ApplicationMessage
    {
        public const int SUCCESS = 0;
        public const int MEDIASET_NAME_ALREADY_EXISTS = 60001;
        public const int MEDIASET_DOES_NOT_EXIST = 60002;
        public const int MEDIASET_ALREADY_EXIST = 60002;
        public const int MEDIASET_IS_ATTACHED = 60009;
        public const int JOB_DOES_NOT_EXIST = 60010;
    }
}
