/*
 * Kinds of value a criterion's input field holds, matched by ProjectCriteriaManager.
 */
namespace SPACommon
{
    public enum CriteriaInputType
    {
        Bool,
        String,
        Integer,
        Number
    }
}
