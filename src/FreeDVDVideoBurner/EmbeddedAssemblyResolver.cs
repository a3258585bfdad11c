/*
 * Supplies assemblies that the runtime cannot find by reading them from this program's own
 * manifest resources. Initialize creates one resolver, and its constructor hooks it to the current
 * AppDomain's AssemblyResolve event. Each request is reduced to its short name and hashed with MD5
 * over its UTF-16 bytes. The resource name is the string from lELFS242Y(5104) followed by the
 * Base64 form of that hash. A loaded assembly is cached by short name, so later requests reuse it,
 * and any failure makes the handler return null.
 */
namespace FreeDVDVideoBurner
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Security.Cryptography;

    internal class EmbeddedAssemblyResolver
    {
        /// <summary>
        /// Maps short assembly names to loaded assemblies. It is created on the first resolve
        /// request.
        /// </summary>
        private Hashtable loadedAssemblies;
        /// <summary>
        /// Keeps a second Initialize call from attaching another handler to the event.
        /// </summary>
        private static bool initialized = false;

        public EmbeddedAssemblyResolver()
        {
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(this.OnAssemblyResolve);
        }

        internal static void Initialize()
        {
            if (false == EmbeddedAssemblyResolver.initialized)
            {
                EmbeddedAssemblyResolver.initialized = true;
                new EmbeddedAssemblyResolver();
            }
        }

        private System.Reflection.Assembly OnAssemblyResolve(object sender, System.ResolveEventArgs args)
        {
            if (null == this.loadedAssemblies)
            {
                this.loadedAssemblies = new Hashtable();
            }

            // Searches the resources only when the cache has no entry for the requested name.
            if (null == this.loadedAssemblies[this.GetShortName(args.Name.Trim())])
            {
                try
                {
                    System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = true;
                    System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    byte[] bytesToHash = System.Text.Encoding.Unicode.GetBytes(this.GetShortName(args.Name.Trim()));
                    string resourceName = HNBMsDcag7Paudm5a0.m6DG6UFFJUcWhwoE1P.lELFS242Y(5104) + System.Convert.ToBase64String(md5.ComputeHash(bytesToHash));

                    System.Reflection.Assembly programAssembly = typeof(EmbeddedAssemblyResolver).Assembly;
                    System.IO.Stream stream = programAssembly.GetManifestResourceStream(resourceName);
                    if (null != stream)
                    {
                        try
                        {
                            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
                            reader.BaseStream.Position = 0;
                            // Sizes the buffer to the whole resource, so Stream.Length must be
                            // supported.
                            byte[] assemblyBytes = new byte[stream.Length];
                            reader.Read(assemblyBytes, 0, assemblyBytes.Length);
                            reader.Close();

                            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(assemblyBytes);
                            // Stores the assembly under its own name. If that differs from the
                            // requested name, the lookup below misses and null is returned. A
                            // duplicate key makes Add throw, and the empty catch swallows it.
                            this.loadedAssemblies.Add(this.GetShortName(assembly.FullName.Trim()), assembly);
                        }
                        catch { }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            string shortName = "";
            System.Reflection.Assembly result = null;

            try
            {
                shortName = this.GetShortName(args.Name.Trim());

                if (null != this.loadedAssemblies[shortName])
                {
                    result = (System.Reflection.Assembly)this.loadedAssemblies[shortName];
                }
            }
            catch
            {
            }

            // Null tells the runtime that this handler could not supply the assembly.
            return result;
        }

        private string GetShortName(string name)
        {
            string shortName = name.Trim();
            int commaIndex = shortName.IndexOf(',');
            if (commaIndex >= 0)
            {
                shortName = shortName.Substring(0, commaIndex);
            }

            return shortName;
        }
    }
}
