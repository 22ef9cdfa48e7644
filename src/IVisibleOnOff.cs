/// <summary>
/// Something that can be hidden and keeps that in its saved flags.
/// </summary>
public interface IVisibleOnOff
{
	void VisibleOff();
}
