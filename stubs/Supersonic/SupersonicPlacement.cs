// Stand-in for the Supersonic plug-in's placement type: type only.
public class SupersonicPlacement
{
}
