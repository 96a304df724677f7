using Xunit;

/// <summary>Tests that run the game's static parts in this process (the data, the ad queue, the
/// engine's scene) run one at a time.</summary>
[CollectionDefinition("game statics", DisableParallelization = true)]
public class Statics { }
