/*
 * Build targets: development, staging, production and load test environments.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public enum BuildEnvironment
    {
        Dev,
        Stage,
        Prod,
        LoadTest
    }
}
