/*
 * Adds one success flag, false by default, to the shared result fields.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class ReportPlayerProblemResult : BaseApiResultModel
    {
        public bool IsPass { get; set; }
    }
}
