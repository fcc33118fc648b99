/*
 * Serializable holder for two string arrays, md5s and versions.
 */
using System;

[Serializable]
public class VersionInfo
{
    public string[] md5s;
    public string[] versions;
}
