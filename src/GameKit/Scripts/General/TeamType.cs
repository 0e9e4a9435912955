/*
 * The two teams; FirstTeam is the default zero value.
 */
namespace General
{
    public enum TeamType
    {
        FirstTeam,
        SecondTeam
    }
}
