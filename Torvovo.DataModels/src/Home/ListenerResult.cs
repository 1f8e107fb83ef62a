/*
 * Adds no members; it carries only what the shared result base defines.
 */
using Torvovo.DataModels.Base;

namespace Torvovo.DataModels.Home
{
    public class ListenerResult : BaseApiResultModel
    {

    }
}
