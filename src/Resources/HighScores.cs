using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace MetalRain.Resources
{
    /// <summary>
    /// Keeps at most ten scores, highest first, and renumbers Position from 1 on every Add.
    /// </summary>
    public class HighScores
    {
        private XmlDocument _highScoreList;
        private string _filePath;
        public List<HighScore> _scores;

        public HighScores()
        {
            _scores = new List<HighScore>(5);
            _filePath = System.IO.Path.Combine(AppContext.BaseDirectory, "Content", "Resources", "Text", "HighScore.xml");
            // Loads at construction, so a missing or malformed file makes XmlDocument.Load throw
            // out of the constructor.
            LoadScores(_filePath);
        }

        /// <summary>
        /// On ties the sort keeps the earlier entry first, and a new score is appended last. It
        /// therefore ranks below existing equal scores and is the first to be trimmed.
        /// </summary>
        public void Add(HighScore newScore)
        {
            _scores.Add(newScore);
            OrderScores();
            while(_scores.Count > 10)
            {
                _scores.RemoveAt(10);
            }
        }

        /// <summary>
        /// Sorts all the scores in descending order by score
        /// </summary>
        private void OrderScores()
        {
            List<HighScore> tempList = new List<HighScore>(_scores.Count);
            while(_scores.Count > 0)
            {

                HighScore tempScore;
                int r = 0;
                int highIndex = 0;
                int highScore = _scores[0].Score;

                // this will sort descending if used in a while loop
                for (r = 1; r < _scores.Count; r++)
                {
                    if (_scores[r].Score > highScore)
                    {
                        highScore = _scores[r].Score;
                        highIndex = r;
                    }
                }
                tempScore = _scores[highIndex];
                // Remove matches by reference, because HighScore does not override Equals.
                _scores.Remove(tempScore);
                tempScore.Position = tempList.Count + 1;
                tempList.Add(tempScore);
            }
            foreach (HighScore s in tempList)
            {
                _scores.Add(s);
            }
        }

        public List<HighScore> Scores
        {
            get
            {
                // Returns copies, so changing an entry in the result leaves the table unchanged.
                List<HighScore> newList = new List<HighScore>(_scores.Count);
                foreach (HighScore s in _scores)
                {
                    HighScore temp = new HighScore(s.Name, s.Score, s.Position);
                    newList.Add(temp);
                }
                return newList;
            }
        }

        /// <summary>
        /// The comparison is strict, so a tie places below the existing score. Scores [500, 300]
        /// give GetPlace(301) = 2 and GetPlace(300) = 3.
        /// </summary>
        public int GetPlace(int score)
        {
            for (int i = 0; i < _scores.Count; i++)
            {
                if (score > _scores[i].Score)
                {
                    return (i + 1);
                }
            }
            return _scores.Count + 1;
        }

        public void LoadScores()
        {
            LoadScores(_filePath);
        }

        /// <summary>
        /// Loads all scores from the high score xml file
        /// </summary>
        public void LoadScores(string filePath)
        {
            _highScoreList = new XmlDocument();
            // With no resolver, DTDs and external entities in the file are not fetched.
            _highScoreList.XmlResolver = null;
            _highScoreList.Load(filePath);

            // Replaces the current list, so a second load does not add the file's scores again.
            // Each entry needs Name, Position and Score; a missing one throws
            // NullReferenceException, and a non-integer throws FormatException.
            _scores.Clear();
            foreach (XmlNode entry in _highScoreList.DocumentElement.ChildNodes)
            {
                HighScore tempScore = new HighScore();
                tempScore.Name = entry["Name"].InnerText;
                // The stored Position is overwritten by the renumbering in Add.
                tempScore.Position = Int32.Parse(entry["Position"].InnerText);
                tempScore.Score = Int32.Parse(entry["Score"].InnerText);
                Add(tempScore);
            }

        }

        public void SaveScores()
        {
            SaveScores(_filePath);
        }

        public void SaveScores(string filePath)
        {
            XmlDocument doc = new XmlDocument();

            //create root element
            XmlElement root = doc.CreateElement("HighScores");
            foreach (HighScore s in _scores)
            {


                XmlElement entry = doc.CreateElement("Entry");

                XmlElement name = doc.CreateElement("Name");
                name.InnerText = s.Name;

                XmlElement score = doc.CreateElement("Score");
                score.InnerText = s.Score.ToString();

                XmlElement position = doc.CreateElement("Position");
                position.InnerText = s.Position.ToString();

                //entry tag contains name, score, and position
                entry.AppendChild(name);
                entry.AppendChild(score);
                entry.AppendChild(position);

                //add current entry to root node
                root.AppendChild(entry);
            }

            // add root node to XmlDocument
            doc.AppendChild(root);

            //finally, save all the entries, the contents, and inner tags to the specified file
            doc.Save(filePath);


        }
    }

    public class HighScore
    {
        public string Name;
        public int Score;
        public int Position;

        public HighScore()
        {
            Name = "";
            Score = -1;
            Position = -1;
        }
      
        public HighScore(string name, int score, int position)
        {
            Name = name;
            Score = score;
            Position = position;
        }
    }
}
