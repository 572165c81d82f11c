/*
 * Game phases, token states, turns 1 to 4 and seat kinds, compared as ints.
 */
using System;

[Serializable] public enum Mode { start,setup,move,select,dice,win}
[Serializable] public enum PieceMode { @base,ingame,pack}
[Serializable] public enum PlayerTurn{P1 = 1, P2, P3, P4}
[Serializable] public enum Player{off,human,cpu}
