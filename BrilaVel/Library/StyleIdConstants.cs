namespace BrilaVel.Library
{
    /// <summary>
    /// Ids that name the pages' controls (AutomationId="{x:Static lib:StyleIdConstants.UpdateButton}").
    /// </summary>
    public static class StyleIdConstants
    {
        public const string UpdateButton = "UpdateButton";
    }
}
