/*
 * Contract for a component that deploys asset bundles in one call.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public interface AssetBundlesDeployerInterface
    {
        void Deploy();
    }
}
