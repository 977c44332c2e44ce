namespace ProjectConstants
{
    /// <summary>
    /// The named mutex a program holds while it runs, and the name the setup shows for the program.
    /// </summary>
    public class MutexName
    {
        public MutexName(string mutex, string displayName)
        {
            Mutex = mutex;
            DisplayName = displayName;
        }

        public string Mutex { get; }

        public string DisplayName { get; }
    }
}
