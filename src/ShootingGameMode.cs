/// <summary>How a level is played: the level list's levels or a three-round battle.</summary>
public enum ShootingGameMode { Levels, Battle }

/// <summary>What ends a level: the bullets (GameLevel.bulletLimit) or the time (GameLevel.timeLimit).</summary>
public enum ShootingGameLimitType { Bullet, Time }

/// <summary>What a level asks for: a score (rings) or a number of kills.</summary>
public enum ShootingGameGoalType { Score, Kill }
