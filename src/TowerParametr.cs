/// <summary>
/// Base parameters of one tower.
/// </summary>
public class TowerParametr
{
    public float damage;
    public float vFire;
}
