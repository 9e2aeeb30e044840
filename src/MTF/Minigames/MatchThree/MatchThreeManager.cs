using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Routines;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Sheets;
using Pelsara.Pooling;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Pelsara.MTF.Minigames.MatchThree
{
    /// <summary>
    /// The match-three board and its rules. The player swaps two neighbouring gems; a swap that
    /// lines up three or more gems of one colour is a move, any other swap goes back. Matched gems
    /// clear and score, the gems above fall and new ones drop in, and new matches cascade. A line
    /// of four leaves a line-clear gem, an L or T shape a bomb and a line of five a colour bomb;
    /// a cleared bonus gem fires (a row, a column, the 3x3 around it, or every gem of a colour),
    /// and swapping a colour bomb fires it on the colour it meets. A round gives a number of moves
    /// to reach its target score; reaching it wins the moves left as bonus score and starts the
    /// next level, running out of moves ends the game.
    /// </summary>
    public class MatchThreeManager : MinigameManager<MatchThreeManager>
    {
        [SerializeField] private UnityEngine.Camera gameCamera;
        [SerializeField] private Point gridSize = new Point { x = 7, y = 7 };
        [SerializeField] private float cellSize = 1f;

        /// <summary>
        /// One prefab per colour and bonus; a colour bomb prefab is used for any colour.
        /// </summary>
        [SerializeField] private Gem[] gemPrefabs;

        [SerializeField] private float swapTime = 0.2f;
        [SerializeField] private Ease swapGemEase = Ease.OutBack;
        [SerializeField] private float collapseTime = 0.1f;
        [SerializeField] private float collapseDelayPerIndex = 0.05f;
        [SerializeField] private float bounceStrength = 0.15f;
        [SerializeField] private float hintDelay = 5f;
        [SerializeField] private int movesPerContinue = 5;

        [SerializeField, EnumAsIndex(typeof(GemBonus))] private AudioKeyReference[] triggerAudio = new AudioKeyReference[5];
        [SerializeField] private AudioPlayer triggerAudioPlayer;

        private Gem[,] grid;
        private Gem selectedGem;
        private bool isBusy = true;
        private bool interactionEnabled = true;
        private bool hintsEnabled = true;
        private float idleTime;
        private SwipeDirection? swipeConstraint;
        private int movesMade;
        private Routine boardRoutine;

        private int movesLeft;
        private int roundScore;
        private int currentGameLevel = 1;
        private int currentTargetScore;

        public event Action OnMoveFinishedEvent;
        public event Action OnRoundScoreChangedEvent;
        public event Action OnRoundFinishedEvent;

        /// <summary>
        /// Score of one clearing step and the world point it happened at.
        /// </summary>
        public event Action<int, Vector3> OnScorePopupEvent;

        public override MinigameID MinigameID => MinigameID.MatchThree;
        protected override TutorialID TutorialID => TutorialID.MatchThree;
        protected override VirtualTransactionEvent.VirtualTransactionType VirtualTransactionType =>
            VirtualTransactionEvent.VirtualTransactionType.match_three;
        protected override int CurrentLevel => currentGameLevel;
        protected override int CoinPerScore => MinigameSettingsSheet.MatchThree.CoinPerScore;

        public UnityEngine.Camera GameCamera => gameCamera;
        public float SwapTime => swapTime;
        public Ease SwapGemEase => swapGemEase;
        public float CollapseTime => collapseTime;
        public float CollapseDelayPerIndex => collapseDelayPerIndex;
        public AudioKeyReference[] TriggerAudio => triggerAudio;
        public AudioPlayer TriggerAudioPlayer => triggerAudioPlayer;

        public int MovesLeft => movesLeft;
        public int RoundScore => roundScore;
        public int CurrentTargetScore => currentTargetScore;

        /// <summary>
        /// Counted from 1.
        /// </summary>
        public int CurrentGameLevel => currentGameLevel;

        /// <summary>
        /// The board is still and takes moves.
        /// </summary>
        public bool IsInteractable => !isBusy && minigameState == MinigameState.Playing;

        protected override void Awake()
        {
            base.Awake();

            grid = new Gem[gridSize.x, gridSize.y];
            movesLeft = MinigameSettingsSheet.MatchThree.MovesPerRound;
            currentTargetScore = GetTargetScore(currentGameLevel);
        }

        /// <summary>
        /// Fills the board at random, unless the tutorial runs and brings its own board.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            if (!TutorialID.IsActive)
            {
                boardRoutine = Routine.Start(FillBoardEnumerator(null), this);
            }
        }

        /// <summary>
        /// Replaces the board with the given colours, column by column (x outer, y inner).
        /// </summary>
        public void StartWithTutorial(GemColor[] colors)
        {
            if (boardRoutine != null)
            {
                boardRoutine.Stop();
            }
            boardRoutine = Routine.Start(FillBoardEnumerator(colors), this);
        }

        private static int GetTargetScore(int level)
        {
            return MinigameSettingsSheet.MatchThree.FirstTargetScore + (level - 1) * MinigameSettingsSheet.MatchThree.TargetScoreIncreasePerLevel;
        }

        public Vector3 GridToWorldPosition(int x, int y)
        {
            return transform.position + new Vector3((x - (gridSize.x - 1) * 0.5f) * cellSize, (y - (gridSize.y - 1) * 0.5f) * cellSize, 0f);
        }

        public Gem GetGridGem(int x, int y)
        {
            return grid[x, y];
        }

        public Gem[,] GetGrid()
        {
            return grid;
        }

        public Gem GetFirstBonusGem()
        {
            for (int x = 0; x < gridSize.x; x++)
            {
                for (int y = 0; y < gridSize.y; y++)
                {
                    if (grid[x, y] != null && grid[x, y].GemBonus != GemBonus.None)
                    {
                        return grid[x, y];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Turns taps and drags on or off for every gem on the board and every gem that drops in.
        /// </summary>
        public void ToggleInteraction(bool isOn)
        {
            interactionEnabled = isOn;
            foreach (Gem gem in grid)
            {
                if (gem != null)
                {
                    gem.ToggleInteractable(isOn);
                }
            }
        }

        public void ToggleHints(bool isOn)
        {
            hintsEnabled = isOn;
            idleTime = 0f;
        }

        /// <summary>
        /// Only swaps in this direction are taken until the constraint is cleared.
        /// </summary>
        public void SetSwipeConstraint(SwipeDirection direction)
        {
            swipeConstraint = direction;
        }

        public void ClearSwipeConstraint()
        {
            swipeConstraint = null;
        }

        /// <summary>
        /// Ends once the next move has been played out.
        /// </summary>
        public IEnumerator WaitForPlayerMovementEnumerator()
        {
            int fromMoves = movesMade;
            while (movesMade == fromMoves)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Ends once the board is still with a bonus gem on it.
        /// </summary>
        public IEnumerator WaitUntilHaveBonusGemEnumerator()
        {
            while (isBusy || GetFirstBonusGem() == null)
            {
                yield return null;
            }
        }

        #region Input

        /// <summary>
        /// A first tap selects a gem, a tap on a neighbour swaps the two, a tap on the selected gem
        /// drops it and a tap elsewhere selects that gem instead.
        /// </summary>
        public void SetClicked(Gem gem)
        {
            if (!IsInteractable)
            {
                return;
            }

            if (selectedGem == null)
            {
                selectedGem = gem;
                gem.SetAsSelected();
                return;
            }

            Gem previous = selectedGem;
            previous.Deselect();
            selectedGem = null;

            if (previous == gem)
            {
                return;
            }

            SwipeDirection? direction = GetDirection(previous, gem);
            if (direction == null)
            {
                selectedGem = gem;
                gem.SetAsSelected();
                return;
            }

            TrySwap(previous, gem, direction.Value);
        }

        /// <summary>
        /// A drag swaps the gem with its neighbour along the drag's main axis (screen up is up).
        /// </summary>
        public void DoSwipe(Gem gem, Vector2 screenDelta)
        {
            if (!IsInteractable)
            {
                return;
            }

            SwipeDirection direction;
            if (Mathf.Abs(screenDelta.x) > Mathf.Abs(screenDelta.y))
            {
                direction = screenDelta.x > 0f ? SwipeDirection.Right : SwipeDirection.Left;
            }
            else
            {
                direction = screenDelta.y > 0f ? SwipeDirection.Up : SwipeDirection.Down;
            }

            int x = gem.X + (direction == SwipeDirection.Right ? 1 : direction == SwipeDirection.Left ? -1 : 0);
            int y = gem.Y + (direction == SwipeDirection.Up ? 1 : direction == SwipeDirection.Down ? -1 : 0);
            if (!IsInside(x, y))
            {
                return;
            }

            if (selectedGem != null)
            {
                selectedGem.Deselect();
                selectedGem = null;
            }

            TrySwap(gem, grid[x, y], direction);
        }

        private static SwipeDirection? GetDirection(Gem from, Gem to)
        {
            int dx = to.X - from.X;
            int dy = to.Y - from.Y;
            if (Mathf.Abs(dx) + Mathf.Abs(dy) != 1)
            {
                return null;
            }

            if (dx != 0)
            {
                return dx > 0 ? SwipeDirection.Right : SwipeDirection.Left;
            }

            return dy > 0 ? SwipeDirection.Up : SwipeDirection.Down;
        }

        private void TrySwap(Gem gem, Gem other, SwipeDirection direction)
        {
            if (swipeConstraint != null && swipeConstraint.Value != direction)
            {
                return;
            }

            Routine.Start(MoveEnumerator(gem, other), this);
        }

        #endregion

        #region Moves and rounds

        private IEnumerator MoveEnumerator(Gem gem, Gem other)
        {
            isBusy = true;
            idleTime = 0f;

            yield return SwapEnumerator(gem, other);

            Gem colorBomb = gem.GemBonus == GemBonus.ColorBomb ? gem : other.GemBonus == GemBonus.ColorBomb ? other : null;
            List<MatchThreeMatchGroup> groups = FindMatchGroups(gem, other);
            if (groups.Count == 0 && colorBomb == null)
            {
                // Not a move: the gems go back and no move is spent.
                yield return SwapEnumerator(gem, other);
                isBusy = false;
                yield break;
            }

            movesLeft--;

            List<MatchThreeTriggerInfo> triggers = new List<MatchThreeTriggerInfo>();
            if (colorBomb != null)
            {
                // The bomb clears the colour it was swapped with; it has done its work, so its own
                // bonus does not fire again as it leaves.
                Gem target = colorBomb == gem ? other : gem;
                colorBomb.IgnoreBonus = true;
                AddTrigger(triggers, colorBomb);
                if (target.GemBonus == GemBonus.ColorBomb)
                {
                    target.IgnoreBonus = true;
                    AddTrigger(triggers, target);
                }
                AddColor(triggers, target.GemColor);
            }

            yield return ResolveEnumerator(groups, triggers);

            movesMade++;
            OnMoveFinishedEvent?.Invoke();

            if (roundScore >= currentTargetScore)
            {
                FinishRound();
            }
            else if (movesLeft <= 0)
            {
                TryToEndGame();
            }

            isBusy = false;
        }

        private IEnumerator SwapEnumerator(Gem gem, Gem other)
        {
            int x = gem.X;
            int y = gem.Y;
            grid[other.X, other.Y] = gem;
            grid[x, y] = other;
            gem.MoveTo(other.X, other.Y);
            other.MoveTo(x, y);

            yield return new WaitForSeconds(swapTime);
        }

        /// <summary>
        /// The moves left pay their bonus (shown by the window as it counts them down), then the
        /// next level starts with fresh moves and a higher target.
        /// </summary>
        private void FinishRound()
        {
            AddScore(movesLeft * MinigameSettingsSheet.MatchThree.ScorePerMoveLeft, false);
            Events.Minigame.MatchThree.OnLevelCompleted.Dispatch(1);

            currentGameLevel++;
            currentTargetScore = GetTargetScore(currentGameLevel);
            movesLeft = MinigameSettingsSheet.MatchThree.MovesPerRound;
            roundScore = 0;

            OnRoundFinishedEvent?.Invoke();
        }

        /// <summary>
        /// A watched continue gives some more moves.
        /// </summary>
        protected override void ResumeGame()
        {
            base.ResumeGame();

            movesLeft += movesPerContinue;
            OnMoveFinishedEvent?.Invoke();
            TryStartGame();
        }

        #endregion

        #region Matching

        private bool IsInside(int x, int y)
        {
            return x >= 0 && y >= 0 && x < gridSize.x && y < gridSize.y;
        }

        private bool HasColorAt(int x, int y, GemColor color)
        {
            return IsInside(x, y) && grid[x, y] != null && grid[x, y].GemBonus != GemBonus.ColorBomb && grid[x, y].GemColor == color;
        }

        /// <summary>
        /// The gems of one colour in a line through (x, y) along (dx, dy), from its first gem; empty
        /// for an empty cell or a colour bomb, which match nothing.
        /// </summary>
        private List<Gem> GetRun(int x, int y, int dx, int dy)
        {
            List<Gem> run = new List<Gem>();
            Gem gem = IsInside(x, y) ? grid[x, y] : null;
            if (gem == null || gem.GemBonus == GemBonus.ColorBomb)
            {
                return run;
            }

            while (HasColorAt(x - dx, y - dy, gem.GemColor))
            {
                x -= dx;
                y -= dy;
            }

            for (; HasColorAt(x, y, gem.GemColor); x += dx, y += dy)
            {
                run.Add(grid[x, y]);
            }

            return run;
        }

        /// <summary>
        /// Every line of three or more on the board; lines that share a gem form one group. A line of
        /// five gives a colour bomb, lines across each other a bomb and a line of four a line clear
        /// along it. The new bonus goes where a moved gem (a swapped one first) is in the group.
        /// </summary>
        private List<MatchThreeMatchGroup> FindMatchGroups(Gem swappedGem = null, Gem otherSwappedGem = null)
        {
            Dictionary<Gem, List<Gem>> groupOfGem = new Dictionary<Gem, List<Gem>>();
            List<List<Gem>> groupList = new List<List<Gem>>();

            for (int x = 0; x < gridSize.x; x++)
            {
                for (int y = 0; y < gridSize.y; y++)
                {
                    AddRun(GetRun(x, y, 1, 0), grid[x, y], groupOfGem, groupList);
                    AddRun(GetRun(x, y, 0, 1), grid[x, y], groupOfGem, groupList);
                }
            }

            List<MatchThreeMatchGroup> groups = new List<MatchThreeMatchGroup>();
            for (int i = 0; i < groupList.Count; i++)
            {
                List<Gem> gems = groupList[i];
                if (gems.Count == 0)
                {
                    continue;
                }

                int longestRow = 0;
                int longestColumn = 0;
                HashSet<int> rows = new HashSet<int>();
                HashSet<int> columns = new HashSet<int>();
                for (int j = 0; j < gems.Count; j++)
                {
                    longestRow = Mathf.Max(longestRow, GetRun(gems[j].X, gems[j].Y, 1, 0).Count);
                    longestColumn = Mathf.Max(longestColumn, GetRun(gems[j].X, gems[j].Y, 0, 1).Count);
                    rows.Add(gems[j].Y);
                    columns.Add(gems[j].X);
                }

                GemBonus bonus = GemBonus.None;
                if (longestRow >= 5 || longestColumn >= 5)
                {
                    bonus = GemBonus.ColorBomb;
                }
                else if (rows.Count > 1 && columns.Count > 1)
                {
                    bonus = GemBonus.Bomb;
                }
                else if (longestRow == 4)
                {
                    bonus = GemBonus.LineClearHorizontal;
                }
                else if (longestColumn == 4)
                {
                    bonus = GemBonus.LineClearVertical;
                }

                Gem triggerGem = gems.Contains(swappedGem) ? swappedGem
                    : gems.Contains(otherSwappedGem) ? otherSwappedGem
                    : gems.Find(g => g.IsDirty) ?? gems[gems.Count / 2];
                groups.Add(new MatchThreeMatchGroup(gems, triggerGem, bonus));
            }

            return groups;
        }

        private static void AddRun(List<Gem> run, Gem start, Dictionary<Gem, List<Gem>> groupOfGem, List<List<Gem>> groupList)
        {
            // Each line is taken once, from its first gem.
            if (run.Count < 3 || run[0] != start)
            {
                return;
            }

            List<Gem> group = null;
            for (int i = 0; i < run.Count; i++)
            {
                List<Gem> other;
                if (!groupOfGem.TryGetValue(run[i], out other) || other == group)
                {
                    continue;
                }

                if (group == null)
                {
                    group = other;
                    continue;
                }

                // The line joins two groups: the second moves into the first.
                for (int j = 0; j < other.Count; j++)
                {
                    group.Add(other[j]);
                    groupOfGem[other[j]] = group;
                }
                other.Clear();
            }

            if (group == null)
            {
                group = new List<Gem>();
                groupList.Add(group);
            }

            for (int i = 0; i < run.Count; i++)
            {
                if (!group.Contains(run[i]))
                {
                    group.Add(run[i]);
                    groupOfGem[run[i]] = group;
                }
            }
        }

        /// <summary>
        /// A swap of the two neighbours that makes a line, or a colour bomb to swap; null when the
        /// board has no move left. The gems returned are the ones to highlight.
        /// </summary>
        private List<Gem> FindPossibleMove()
        {
            for (int x = 0; x < gridSize.x; x++)
            {
                for (int y = 0; y < gridSize.y; y++)
                {
                    if (grid[x, y] != null && grid[x, y].GemBonus == GemBonus.ColorBomb)
                    {
                        return new List<Gem> { grid[x, y] };
                    }

                    List<Gem> line = FindLineAfterSwap(x, y, x + 1, y) ?? FindLineAfterSwap(x, y, x, y + 1);
                    if (line != null)
                    {
                        return line;
                    }
                }
            }

            return null;
        }

        private List<Gem> FindLineAfterSwap(int x, int y, int otherX, int otherY)
        {
            if (!IsInside(otherX, otherY) || grid[x, y] == null || grid[otherX, otherY] == null)
            {
                return null;
            }

            Gem gem = grid[x, y];
            grid[x, y] = grid[otherX, otherY];
            grid[otherX, otherY] = gem;

            List<Gem> line = null;
            int[] cells = { x, y, otherX, otherY };
            for (int i = 0; i < cells.Length && line == null; i += 2)
            {
                List<Gem> row = GetRun(cells[i], cells[i + 1], 1, 0);
                List<Gem> column = GetRun(cells[i], cells[i + 1], 0, 1);
                line = row.Count >= 3 ? row : column.Count >= 3 ? column : null;
            }

            grid[otherX, otherY] = grid[x, y];
            grid[x, y] = gem;
            return line;
        }

        #endregion

        #region Clearing

        private void AddTrigger(List<MatchThreeTriggerInfo> triggers, Gem gem)
        {
            if (gem == null || gem.IsTriggered)
            {
                return;
            }

            gem.IsTriggered = true;
            triggers.Add(new MatchThreeTriggerInfo(gem, gem.IgnoreBonus ? GemBonus.None : gem.GemBonus));
        }

        private void AddColor(List<MatchThreeTriggerInfo> triggers, GemColor color)
        {
            foreach (Gem gem in grid)
            {
                if (gem != null && gem.GemBonus != GemBonus.ColorBomb && gem.GemColor == color)
                {
                    AddTrigger(triggers, gem);
                }
            }
        }

        /// <summary>
        /// Adds the gems a bonus takes with it; they may fire bonuses of their own, which are added
        /// in turn, since the list is walked as it grows.
        /// </summary>
        private void AddBonusTargets(List<MatchThreeTriggerInfo> triggers, MatchThreeTriggerInfo trigger)
        {
            Gem source = trigger.gem;
            switch (trigger.bonus)
            {
                case GemBonus.LineClearHorizontal:
                    for (int x = 0; x < gridSize.x; x++)
                    {
                        AddTrigger(triggers, grid[x, source.Y]);
                    }
                    break;
                case GemBonus.LineClearVertical:
                    for (int y = 0; y < gridSize.y; y++)
                    {
                        AddTrigger(triggers, grid[source.X, y]);
                    }
                    break;
                case GemBonus.Bomb:
                    for (int x = source.X - 1; x <= source.X + 1; x++)
                    {
                        for (int y = source.Y - 1; y <= source.Y + 1; y++)
                        {
                            if (IsInside(x, y))
                            {
                                AddTrigger(triggers, grid[x, y]);
                            }
                        }
                    }
                    break;
                case GemBonus.ColorBomb:
                    AddColor(triggers, source.GemColor);
                    break;
            }
        }

        /// <summary>
        /// Clears the matches and what their bonuses take, scores them, lets the board fall and
        /// refill, and repeats while the new board has matches. Each step after the first counts
        /// once more per gem.
        /// </summary>
        private IEnumerator ResolveEnumerator(List<MatchThreeMatchGroup> groups, List<MatchThreeTriggerInfo> triggers)
        {
            int cascade = 0;
            while (groups.Count > 0 || triggers.Count > 0)
            {
                cascade++;

                for (int i = 0; i < groups.Count; i++)
                {
                    for (int j = 0; j < groups[i].gems.Count; j++)
                    {
                        AddTrigger(triggers, groups[i].gems[j]);
                    }
                }

                List<Gem> sources = new List<Gem>();
                for (int i = 0; i < triggers.Count; i++)
                {
                    if (triggers[i].bonus != GemBonus.None)
                    {
                        sources.Add(triggers[i].gem);
                        AddBonusTargets(triggers, triggers[i]);
                    }
                }

                Vector3 center = Vector3.zero;
                int[] colorCounts = new int[Enum.GetValues(typeof(GemColor)).Length];
                List<IEnumerator> animations = new List<IEnumerator>();
                for (int i = 0; i < triggers.Count; i++)
                {
                    Gem gem = triggers[i].gem;
                    grid[gem.X, gem.Y] = null;
                    center += gem.transform.position;
                    if (gem.GemBonus != GemBonus.ColorBomb)
                    {
                        colorCounts[(int)gem.GemColor]++;
                    }
                    if (triggers[i].bonus == GemBonus.LineClearHorizontal || triggers[i].bonus == GemBonus.LineClearVertical)
                    {
                        Events.Minigame.MatchThree.OnLineClear.Dispatch(1);
                    }
                    animations.Add(gem.TriggerEnumerator(i));
                }

                // New bonus gems take the place of their group's trigger gem.
                for (int i = 0; i < groups.Count; i++)
                {
                    MatchThreeMatchGroup group = groups[i];
                    if (group.bonus != GemBonus.None)
                    {
                        SpawnGem(group.triggerGem.GemColor, group.bonus, group.triggerGem.X, group.triggerGem.Y);
                    }
                }

                // A fired bonus shakes the gems around it.
                foreach (Gem gem in grid)
                {
                    if (gem == null)
                    {
                        continue;
                    }

                    gem.IsDirty = false;
                    if (sources.Count > 0)
                    {
                        animations.Add(gem.BounceEnumerator(sources[0], bounceStrength));
                    }
                }

                int stepScore = triggers.Count * MinigameSettingsSheet.MatchThree.ScorePerGem * cascade;
                AddScore(stepScore);
                roundScore += stepScore;
                OnRoundScoreChangedEvent?.Invoke();
                OnScorePopupEvent?.Invoke(stepScore, center / triggers.Count);
                DispatchColorMatches(colorCounts);

                yield return RunAllEnumerator(animations);
                yield return CollapseEnumerator();

                groups = FindMatchGroups();
                triggers = new List<MatchThreeTriggerInfo>();
            }

            if (FindPossibleMove() == null)
            {
                yield return FillBoardEnumerator(null);
            }
        }

        private static void DispatchColorMatches(int[] colorCounts)
        {
            Events.Event<int>[] colorEvents =
            {
                Events.Minigame.MatchThree.OnBlueGemMatch,
                Events.Minigame.MatchThree.OnGreenGemMatch,
                Events.Minigame.MatchThree.OnOrangeGemMatch,
                Events.Minigame.MatchThree.OnPinkGemMatch,
                Events.Minigame.MatchThree.OnYellowGemMatch
            };

            for (int i = 0; i < colorCounts.Length; i++)
            {
                if (colorCounts[i] > 0)
                {
                    colorEvents[i].Dispatch(colorCounts[i]);
                }
            }
        }

        /// <summary>
        /// Gems fall onto the gaps below them and new gems drop in from above the board; the gems
        /// that moved are marked dirty.
        /// </summary>
        private IEnumerator CollapseEnumerator()
        {
            List<IEnumerator> falls = new List<IEnumerator>();
            for (int x = 0; x < gridSize.x; x++)
            {
                int gaps = 0;
                int index = 0;
                for (int y = 0; y < gridSize.y; y++)
                {
                    Gem gem = grid[x, y];
                    if (gem == null)
                    {
                        gaps++;
                        continue;
                    }

                    if (gaps > 0)
                    {
                        grid[x, y] = null;
                        grid[x, y - gaps] = gem;
                        falls.Add(DropGem(gem, gaps, index++));
                    }
                }

                for (int i = 0; i < gaps; i++)
                {
                    Gem gem = SpawnGem(RandomColor(), GemBonus.None, x, gridSize.y + i);
                    grid[x, gridSize.y - gaps + i] = gem;
                    falls.Add(DropGem(gem, gaps, index++));
                }
            }

            yield return RunAllEnumerator(falls);
        }

        private static IEnumerator DropGem(Gem gem, int steps, int index)
        {
            gem.CollapseSteps = steps;
            gem.IsDirty = true;
            return gem.CollapseEnumerator(index);
        }

        private IEnumerator RunAllEnumerator(List<IEnumerator> enumerators)
        {
            List<Routine> routines = new List<Routine>();
            for (int i = 0; i < enumerators.Count; i++)
            {
                routines.Add(Routine.Start(enumerators[i], this));
            }

            for (int i = 0; i < routines.Count; i++)
            {
                while (routines[i].Running)
                {
                    yield return null;
                }
            }
        }

        #endregion

        #region Board

        /// <summary>
        /// Clears the board and drops in a new one: the given colours, or random ones with no line
        /// and at least one move. The game starts when the board is ready.
        /// </summary>
        private IEnumerator FillBoardEnumerator(GemColor[] colors)
        {
            isBusy = true;

            DespawnAll();
            while (true)
            {
                for (int x = 0; x < gridSize.x; x++)
                {
                    for (int y = 0; y < gridSize.y; y++)
                    {
                        SpawnGem(colors != null ? colors[x * gridSize.y + y] : RandomColorWithoutLine(x, y), GemBonus.None, x, y);
                    }
                }

                if (colors != null || FindPossibleMove() != null)
                {
                    break;
                }
                DespawnAll();
            }

            List<IEnumerator> drops = new List<IEnumerator>();
            for (int x = 0; x < gridSize.x; x++)
            {
                for (int y = 0; y < gridSize.y; y++)
                {
                    Gem gem = grid[x, y];
                    gem.SetCoordinates(x, y + gridSize.y);
                    gem.transform.position = GridToWorldPosition(x, y + gridSize.y);
                    drops.Add(DropGem(gem, gridSize.y, y));
                }
            }
            yield return RunAllEnumerator(drops);

            isBusy = false;
            if (minigameState == MinigameState.WaitingToPlay)
            {
                StartGame();
            }
        }

        private void DespawnAll()
        {
            for (int x = 0; x < gridSize.x; x++)
            {
                for (int y = 0; y < gridSize.y; y++)
                {
                    if (grid[x, y] != null)
                    {
                        SimplePool.Despawn(grid[x, y]);
                        grid[x, y] = null;
                    }
                }
            }
        }

        private GemColor RandomColorWithoutLine(int x, int y)
        {
            GemColor color;
            do
            {
                color = RandomColor();
            }
            while ((HasColorAt(x - 1, y, color) && HasColorAt(x - 2, y, color)) || (HasColorAt(x, y - 1, color) && HasColorAt(x, y - 2, color)));
            return color;
        }

        private static GemColor RandomColor()
        {
            return (GemColor)Random.Range(0, Enum.GetValues(typeof(GemColor)).Length);
        }

        private Gem SpawnGem(GemColor color, GemBonus bonus, int x, int y)
        {
            Gem prefab = Array.Find(gemPrefabs, g => g.GemBonus == bonus && (bonus == GemBonus.ColorBomb || g.GemColor == color));
            Gem gem = SimplePool.Spawn(prefab, transform);
            gem.transform.position = GridToWorldPosition(x, y);
            Routine.Start(gem.InitializeEnumerator(x, y), this);
            gem.ToggleInteractable(interactionEnabled);
            if (IsInside(x, y))
            {
                grid[x, y] = gem;
            }
            return gem;
        }

        #endregion

        /// <summary>
        /// After a while without a move, the gems of a possible move light up.
        /// </summary>
        private void Update()
        {
            if (!hintsEnabled || !IsInteractable)
            {
                idleTime = 0f;
                return;
            }

            idleTime += Time.deltaTime;
            if (idleTime < hintDelay)
            {
                return;
            }

            idleTime = 0f;
            List<Gem> move = FindPossibleMove();
            if (move != null)
            {
                for (int i = 0; i < move.Count; i++)
                {
                    move[i].ShowHighlight();
                }
            }
        }
    }
}
