// Stand-in for the NMSDVDNet DVD burning engine: only the types that TaskDef names, with no
// members, so the program builds and runs. It drives no drive and burns nothing.
namespace NuMediaSoft.NMSDVDNet
{
	public interface IDevice
	{
	}

	public interface IFileLayout
	{
	}

	public interface IDataImage
	{
	}

	public class DVDEngine
	{
	}
}
