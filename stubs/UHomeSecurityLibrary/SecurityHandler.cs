// Stand-in for the licence check of UHomeSecurityLibrary: there is no licence server here, so
// it always refuses.
namespace UHomeSecurityLibrary
{
    public class SecurityHandler
    {
        private static readonly SecurityHandler current = new SecurityHandler();

        public static SecurityHandler Current
        {
            get { return current; }
        }

        /// <summary>
        /// Runs the licence check; true means the licence is refused and the program must end.
        /// </summary>
        public bool Start()
        {
            return true;
        }
    }
}
