/*
 * Supplies its processor with one solver object, made with the instance and returned by every
 * call.
 */
namespace TALVAREN
{
    //CCD IK
    public class IKCCD : IKProcessor
    {
        protected IKSolverCCD mSolver = new IKSolverCCD();

        public override IKSolver GetIKSolver()
        {
            return mSolver;
        }
    }
}
