/*
 * Static holder for the QASPart string "TOOL_QAS"; it has no access modifier, so it is internal.
 */
namespace ICU.QAS
{
    /// <summary>
    /// 工作名称
    /// </summary>
    static class QASWorkbenchName
    {
        public const string QASPart = "TOOL_QAS";       
    }
}
