/*
 * How Criteria grades a score into colours; the ScoringHelper tests trace each one.
 */
namespace SPACommon
{
    public enum GradingType
    {
        Normal,
        Reverse,
        Bell,
        ZeroOnly
    }
}
