/// <summary>
/// Reach objectives end when a CheckPoint calls Progressed; Kill objectives end through
/// EnemyKilled, once per associated object.
/// </summary>
public enum ObjectiveTypes
{
    Reach,
    Kill
}
