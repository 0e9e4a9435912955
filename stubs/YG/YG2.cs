// Stand-in for the Yandex Games SDK.
namespace YG
{
    public static class YG2
    {
        public static bool IsGameReady { get; private set; }

        public static void GameReadyAPI() => IsGameReady = true;
    }
}
