/// <summary>
/// 灵器发射的飞弹，和launcher是同一个东西
/// </summary>
public class no_point_prop_launcher : launcher
{
}
