/*
 * Builds tables from plain scores, each named p plus its score, and checks the top-ten order,
 * positions, GetPlace and a save and load through a temporary file.
 */
using System.IO;
using System.Linq;
using MetalRain.Resources;
using Xunit;

namespace MetalRain.Tests
{
    public class HighScoresTests
    {
        static HighScores Table(params int[] scores)
        {
            var table = new HighScores();
            // Emptied first so the table holds only the given scores.
            table._scores.Clear();
            foreach (int score in scores)
                table.Add(new HighScore("p" + score, score, 0));
            return table;
        }

        [Fact]
        public void TheTableKeepsTheTenBestHighestFirstAndATiePlacesBelow()
        {
            HighScores table = Table(300, 1200, 500, 100, 900, 700, 1100, 200, 800, 1000, 400, 600);

            Assert.Equal(new[] { 1200, 1100, 1000, 900, 800, 700, 600, 500, 400, 300 }, table.Scores.Select(s => s.Score));
            Assert.Equal(Enumerable.Range(1, 10), table.Scores.Select(s => s.Position));
            // 1201 beats the top score and places 1; 1200 ties it and places 2, below; 300 ties
            // the tenth and places 11, off the table.
            Assert.Equal(1, table.GetPlace(1201));
            Assert.Equal(2, table.GetPlace(1200));
            Assert.Equal(11, table.GetPlace(300));
        }

        [Fact]
        public void SavedScoresLoadBackTheSameHoweverOftenLoaded()
        {
            HighScores table = Table(50, 700, 300);
            string path = Path.GetTempFileName();
            try
            {
                table.SaveScores(path);
                HighScores copy = Table();
                copy.LoadScores(path);
                // Loaded twice into the same table; the result must still match the saved table
                // once.
                copy.LoadScores(path);

                Assert.Equal(table.Scores.Select(s => (s.Name, s.Score, s.Position)), copy.Scores.Select(s => (s.Name, s.Score, s.Position)));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
