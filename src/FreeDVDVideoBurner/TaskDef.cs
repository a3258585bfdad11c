/*
 * Carries one burn job's device, file layout, DVD engine, data image, eject and verify flags,
 * culture and folder setting as a single object.
 */
namespace FreeDVDVideoBurner
{
	internal class TaskDef
	{
		public NuMediaSoft.NMSDVDNet.IDevice Device;
		public NuMediaSoft.NMSDVDNet.IFileLayout FileLayout;
		public NuMediaSoft.NMSDVDNet.DVDEngine DvdEngine;
		public NuMediaSoft.NMSDVDNet.IDataImage DataImage;
		public bool Eject;
		public bool Verify;
        public string Culture;
        public string DVDVideoFolderBurning;

		/// <summary>
		/// Copies each argument unchanged. The dvdVideoFolderBurning parameter comes before
		/// culture, which is the reverse of the field order.
		/// </summary>
		public TaskDef(NuMediaSoft.NMSDVDNet.IDevice device, NuMediaSoft.NMSDVDNet.IFileLayout fileLayout, NuMediaSoft.NMSDVDNet.DVDEngine dvdEngine, NuMediaSoft.NMSDVDNet.IDataImage dataImage, bool eject, bool verify, string dvdVideoFolderBurning, string culture)
		{
			this.Device = device;
			this.FileLayout = fileLayout;
			this.DvdEngine = dvdEngine;
			this.DataImage = dataImage;
			this.Eject = eject;
			this.Verify = verify;
            this.DVDVideoFolderBurning = dvdVideoFolderBurning;
            this.Culture = culture;
		}
	}
}
