/// <summary>
/// A level that also exposes its owning world, which can be reassigned.
/// </summary>
public interface IWorldLevel<TLevel, TWorld> : ILevel where TLevel: ILevel where TWorld : IWorld<TLevel> {
	TWorld	World {		get; set; }
}
