using System;

namespace SingletonTool
{
    /// <summary>
    /// Singleton with default constructor
    /// </summary>
    public static class Signlethon<T>
        where T : class, new()
    {
        /// <summary>
        /// Each closed generic type has its own static field, so every T gets one separate
        /// instance.
        /// </summary>
        private static T single = null;

        /// <summary>
        /// is created instance
        /// </summary>
        public static bool ExistInstance
        {
            get { return single != null; }
        }

        /// <summary>
        /// Get or create singlethon instance
        /// </summary>
        public static T Get()
        {
            if (single == null)
            {
                single = new T();
            }

            return single;
        }
    }

    /// <summary>
    /// Singleton with params in constructor
    /// </summary>

    public static class SignlethonWithParams<T, P> where T : ISignlethonWithParams<P>, new()
    {
        private static T single;

        /// <summary>
        /// is created instance
        /// </summary>
        public static bool ExistInstance
        {
            get { return single != null; }
        }

        /// <summary>
        /// Create instance with param
        /// </summary>
        public static T Create(P p)
        {
            // Create succeeds only once per T and P pair. A second call throws instead of
            // replacing the instance.
            if (ExistInstance)
            {
                throw new Exception("SinglCreate.Create | Singlethon instance already exist");
            }

            // The instance is stored before SetParams runs. If SetParams throws, the instance
            // stays stored, so later Create calls fail and Get returns it.
            single = new T();

            single.SetParams(p);

            return single;
        }

        /// <summary>
        /// Get instance after Create
        /// </summary>
        public static T Get()
        {
            // Get never creates the instance, because it has no parameter to pass to SetParams.
            if (!ExistInstance)
            {
                throw new Exception("SinglCreate.Get() | Singlethon not create. Use Create(p)");
            }

            return single;
        }
    }

    /// <summary>
    /// Using for set parameters in constructor
    /// </summary>
    public interface ISignlethonWithParams<in P>
    {
        void SetParams(P param);
    }
}
