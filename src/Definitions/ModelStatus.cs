namespace Definitions
{
    // ModelsList.ModelStatus: models with ModelStatus > 0 are loaded; 5 marks a killed model (AlertPolicyManagerEditor, ChartsViewer)
    public enum ModelStatus
    {
        RUN = 1,
        PAUSE = 2,
        ERROR = 3
    }
}
