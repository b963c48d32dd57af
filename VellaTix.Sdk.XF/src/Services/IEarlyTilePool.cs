/*
 * Pool that hands out FastCell tiles by type, with async initialisation and a learning process for
 * first-screen tiles. That process reports its progress through a settable LearningStatus with
 * five stages.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Services
{
    public enum LearningStatus
    {
        NotLearned,
        Learning,
        HasLearned,
        ShouldLearnAgain,
        Prepared
    }

    public interface IEarlyTilePool
    {
        FastCell GetTile(Type typeOfTile);
        Task InitPoolAsync();
        LearningStatus LearningStatus { get; set; }
        void LearnFirstScreenTiles(Type tileType);
        void StartLearningProcessIfPossible();
    }
}
