/*
 * Maps each UI use of a snapshot to the SnapshotSize it renders at, so callers choose a size by
 * purpose; SnapshotTextureSettings uses the size value as the texture height.
 */
namespace Pelsara.MTF.Snapshots {
    public static class SnapshotSizes {
        public static readonly SnapshotSize IngredientQualityType = SnapshotSize.Medium;
        public static readonly SnapshotSize IngredientQualityTypeIcon = SnapshotSize.Tiny;
        public static readonly SnapshotSize RewardBoxVisual = SnapshotSize.Large;
        public static readonly SnapshotSize Utensil = SnapshotSize.Large;
        public static readonly SnapshotSize DishIcon = SnapshotSize.Medium;
        public static readonly SnapshotSize ProductIcon = SnapshotSize.Medium;
        public static readonly SnapshotSize Package = SnapshotSize.Large;
        public static readonly SnapshotSize DishPresentation = SnapshotSize.Large;
        public static readonly SnapshotSize EnvironmentButton = SnapshotSize.Medium;
    }
}
