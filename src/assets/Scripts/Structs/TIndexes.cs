/// <summary>
/// Holds one named constant, maxNrWorkers, whose value is 6.
/// </summary>
public enum TIndexes
{
    maxNrWorkers = 6
}
