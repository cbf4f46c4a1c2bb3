namespace UpdateClient
{
    /// <summary>
    /// A downloaded pack: a zip of the new version's files.
    /// </summary>
    public class SoftwarePack
    {
        public SoftwarePack(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
