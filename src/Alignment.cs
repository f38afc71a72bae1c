/// <summary>
/// Screen alignment of LevelManager's score, bonuses and lives; no value of it is read yet.
/// </summary>
public enum Alignment
{
}
