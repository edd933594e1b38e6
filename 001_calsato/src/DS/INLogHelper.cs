/*
 * Read-only platform contract exposing a configuration file path and log data as text.
 */
using System;

namespace calsato.DS
{
    public interface INLogHelper
    {
        String ConfigFilePath { get; }

        String LogData { get; }
    }
}
