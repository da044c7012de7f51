namespace JaltaTro {
    public class AIhints {
        public Charakter lastContact;

        /// <summary>
        /// With the default 40, the unit flees once below 40% of its maximum HP or SP.
        /// </summary>
        public byte fleeBoarder; //%-points of maxHp/maxSp below that the ai flees

        /// <summary>
        /// Targets beyond this many fields, 18 by default, must be rushed to.
        /// </summary>
        public short maxContactDistance; //must rush to target further away than that

        public float tileDefenseFactor;
        public float tileEvasionFactor;
        public float hpRegFactor;
        public float spRegFactor;
        public float comradeEffectFactor;
        public float enemyEffectFactor;

        public AIhints() {
            lastContact = null;

            fleeBoarder = 40;

            maxContactDistance = 18;

            tileDefenseFactor = 0.5f;
            tileEvasionFactor = 0.5f;
            hpRegFactor = 0.25f;
            spRegFactor = 0.1f;

            // Above 1.0, so allied effects weigh slightly more than enemy ones.
            comradeEffectFactor = 1.1f;
            enemyEffectFactor = 1.0f;
        }//ctor

    }
}
