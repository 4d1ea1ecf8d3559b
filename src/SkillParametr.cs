/// <summary>
/// Parameters of one level of the plane or rocket skill.
/// </summary>
public class SkillParametr
{
    public int num;
    public float damage;
    public float radius;
    public float attackTime;
}
