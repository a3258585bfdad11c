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
        private Hashtable loadedAssemblies;
        private static bool initialized = false;

        public EmbeddedAssemblyResolver()
        {
            System.AppDomain currentDomain = System.AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new System.ResolveEventHandler(this.OnAssemblyResolve);
        }

        internal static void Initialize()
        {
            // Guards against attaching a second handler, which would load every embedded assembly
            // twice.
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

            // Each short name is read from resources and loaded at most once; later requests for
            // it are served from the cache.
            if (null == this.loadedAssemblies[this.GetShortName(args.Name.Trim())])
            {
                try
                {
                    System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = true;
                    System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    System.Text.Encoding encoding = System.Text.Encoding.Unicode;
                    byte[] bytesToHash = encoding.GetBytes(this.GetShortName(args.Name.Trim()));
                    // The resource name is a fixed prefix followed by the Base64 MD5 hash of the
                    // UTF-16 short assembly name, so a lookup depends only on the name before the
                    // first comma.
                    string resourceName = HNBMsDcag7Paudm5a0.m6DG6UFFJUcWhwoE1P.lELFS242Y(5104) + System.Convert.ToBase64String(md5.ComputeHash(bytesToHash));

                    System.Reflection.Assembly xx = typeof(EmbeddedAssemblyResolver).Assembly;
                    System.IO.Stream str = xx.GetManifestResourceStream(resourceName);
                    if (null != str)
                    {
                        try
                        {
                            System.IO.BinaryReader ox = new System.IO.BinaryReader(str);
                            ox.BaseStream.Position = 0;
                            byte[] dox = new byte[str.Length];
                            ox.Read(dox, 0, dox.Length);
                            ox.Close();

                            System.Reflection.Assembly px = System.Reflection.Assembly.Load(dox);
                            // The cache key comes from the loaded assembly's own name, so if it
                            // differs from the requested short name, this request still returns
                            // null below.
                            this.loadedAssemblies.Add(this.GetShortName(px.FullName.Trim()), px);
                        }
                        catch { }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            string x = "";
            string x2 = "";
            System.Reflection.Assembly xsdf = null;

            try
            {
                x = args.Name.Trim();
                x2 = this.GetShortName(x);

                // Returns null when no matching resource was found or loading failed, which lets
                // the runtime continue its normal failure handling.
                if (null != this.loadedAssemblies[x2])
                {
                    xsdf = (System.Reflection.Assembly)this.loadedAssemblies[x2];
                }
            }
            catch
            {
            }

            return xsdf;
        }

        private string GetShortName(string str)
        {
            string r = str.Trim();
            int x = r.IndexOf(',');
            if (x >= 0)
            {
                r = r.Substring(0, x);
            }

            return r;
        }
    }
}
