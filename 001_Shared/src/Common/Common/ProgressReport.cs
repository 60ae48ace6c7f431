namespace Shared.Common.Common
{
    /// <summary>
    /// Classe para reportar progresso de uma operação
    /// </summary>
    public class ProgressReport
    {
        public int Percentage { get; set; }
        public string Message { get; set; } = string.Empty;
        public bool IsIndeterminate { get; set; }
        /// <summary>
        /// Step counts are nullable, so a report may leave them out entirely.
        /// </summary>
        public int? CurrentStep { get; set; }
        public int? TotalSteps { get; set; }
    }
}
