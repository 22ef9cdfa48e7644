/// <summary>
/// A mob that fades in and out instead of switching on and off; the chat's fadein and fadeout use it.
/// </summary>
public interface IFadeInOut
{
	void FadeIn();

	void FadeOut();
}
