// Stand-in for the pooling plug-in's namespace: the game imports it but calls nothing from it.
namespace PathologicalGames
{
    internal static class PoolPlugin { }
}
