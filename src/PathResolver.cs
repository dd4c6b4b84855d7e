/*
 * Works out where the application's settings file lives. The constructor looks for a settings file
 * beside the running executable. If it exists, the resolver is in portable mode and both paths
 * point at that file. Otherwise the primary path is under the shared CommonApplicationData folder
 * and the fallback under the per-user LocalApplicationData folder, each below company and
 * application subfolders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

internal sealed class PathResolver : ITextProvider
{
    public bool ConfigFileExists;
    public string ResolvedConfigPath;
    public string FallbackConfigPath;

    public PathResolver()
    {
        // The file name is looked up in the executable's own directory, not the current working
        // directory.
        var localConfigPath = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), UriResources.adf(-1267397312));
        // The existence check must run before the branch below, because IsPortable only returns
        // this flag.
        checked { SetConfigFileExists(File.Exists(localConfigPath)); }
        checked
        {
            if (IsPortable())
            {
                SetResolvedConfigPath(localConfigPath);
                SetFallbackConfigPath(localConfigPath);
            }
            else
            {
                // A null application name becomes an empty segment, which Path.Combine skips, so
                // the file then sits directly in the company folder.
                SetResolvedConfigPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GetCompanyName(), GetApplicationName() ?? string.Empty, UriResources.adf(-1267397290)));
                SetFallbackConfigPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GetCompanyName(), GetApplicationName() ?? string.Empty, UriResources.adf(-1267397290)));
            }
        }
    }

    public string GetCompanyName()
    {
        return UriResources.adf(-1267397268);
    }

    public string GetApplicationName()
    {
        return UriResources.adf(-1267400587);
    }

    public bool IsPortable()
    {
        return ConfigFileExists;
    }

    private void SetConfigFileExists(bool value)
    {
        ConfigFileExists = value;
    }

    /// <summary>
    /// Despite the name, outside portable mode this returns the machine-wide CommonApplicationData
    /// path.
    /// </summary>
    public string GetUserSettingsPath()
    {
        return ResolvedConfigPath;
    }

    private void SetResolvedConfigPath(string value)
    {
        ResolvedConfigPath = value;
    }

    public string GetAppSettingsPath()
    {
        return FallbackConfigPath;
    }

    private void SetFallbackConfigPath(string value)
    {
        FallbackConfigPath = value;
    }
}
