using UnityEngine;

namespace MergeAndRun
{
public class BuildSet
{
    // 테스트 빌드일때는 IS_LOG를 꼭 true 바꿔줘야 합니다.
    public static readonly string ServerURL = "https://########################";
    public static readonly string AppVer = "1";
    
    // true 로그가찍힘
    // false 로그 안찍힘
    public static bool IS_LOG = false;
    /// <summary>
    /// Compared in DontDestroy_Set and MergeAndRun_Manager, where every value currently keeps the
    /// screen awake.
    /// </summary>
    public enum PlatformType
    {
        android,
        aws,
        ios,
    }

    public static PlatformType CurrentPlatformType = PlatformType.android;
}
}
