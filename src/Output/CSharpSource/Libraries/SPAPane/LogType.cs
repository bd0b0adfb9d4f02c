/*
 * Level names that SPLog writes into every line of its log.
 */
namespace SPAInternal
{
    public enum LogType
    {
        Verbose
    }
}
