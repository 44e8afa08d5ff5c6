/*
 * Serializable enum naming common Unity shader texture properties, plus Other.
 */
using System;

namespace DCM
{
    [Serializable]
    public enum CommonShaderProperties
    {
        _MainTex,
        _BumpMap,
        _Cube,
        _DecalTex,
        _Detail,
        _ParallaxMap,
        Other
    };
}
