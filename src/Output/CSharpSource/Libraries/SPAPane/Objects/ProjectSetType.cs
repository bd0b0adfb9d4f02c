/*
 * The scheduling application whose files a project set holds.
 */
namespace SPAInternal.Objects
{
    public enum ProjectSetType
    {
        MicrosoftProject,
        Primavera
    }
}
