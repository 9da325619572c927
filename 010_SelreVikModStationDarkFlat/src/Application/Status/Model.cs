
/*
 * Application status model that adds nothing to its background base class.
 */
namespace SelreVik.ModStation.DarkFlat.Application.Status
{
	public class Model : Background.Application.Model
	{ }
}
