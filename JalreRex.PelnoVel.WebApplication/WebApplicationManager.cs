/*
 * Creates the IWebApplication implementation named by an assembly, and falls back to the built-in
 * WebApplicationURL whenever loading, instantiating or casting throws.
 */
using System;
using System.Reflection;

namespace JalreRex.PelnoVel.WebApplication
{
    public class WebApplicationManager
    {
        #region Factory

        /// <summary>
        /// Factory Method WebApplikation
        /// </summary>
        /// <returns>WebApplikation Instanz</returns>
        public static IWebApplication GetWebApplication(string application)
        {
            try
            {
                // Needs a public parameterless type named application + ".WebApplication"; if no
                // such type exists, CreateInstance yields null, which is returned as is.
                return (IWebApplication)Assembly.Load(application).CreateInstance(application + ".WebApplication");
            }
            catch (Exception)
            {
                // The fallback is not initialized, so callers must still call Init before building
                // URIs.
                return new WebApplicationURL();
            }
        }

        #endregion
    }
}
