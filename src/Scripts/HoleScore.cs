/// <summary>
/// Named scores relative to par, matching GetScore's result: negative is under par, positive is
/// over.
/// </summary>
public class HoleScore
{
    public const int Condor = -4;
    public const int Albatross = -3;
    public const int Eagle = -2;
    public const int Birdie = -1;
    public const int Par = 0;
    public const int Bogey = 1;
    public const int DoubleBogey = 2;
    public const int TripleBogey = 3;
}
