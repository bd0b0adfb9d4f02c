/*
 * Which Score value a criterion is graded on: Percent, Raw or Matched.
 */
namespace SPACommon
{
    public enum ScoreType
    {
        Percent,
        Raw,
        Passfail
    }
}
