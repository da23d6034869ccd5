namespace IxtaBex
{
	public partial class Form1
	{
		/// <summary>
		/// Shows the merge-module panel, which fills the lists of modules to merge and to remove
		/// on the next save; with remove set it shows only the merged modules.
		/// </summary>
		public void DisplayMMPanel(bool remove)
		{
			ShowPanel(new MergeModulePanel(this, remove, this.modulesToAdd, this.modulesToRemove));
		}
	}
}
