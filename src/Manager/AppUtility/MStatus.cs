using InterLayer.Common.Statuses;

namespace Manager.AppUtility
{
    /// <summary>
    /// Класс содержит метод для определения общего статуса для трех имеющихся
    /// </summary>
    public static class MStatus
    {
        /// <summary>
        /// Метод для отределения общего статуса на основании трех захардкоженных статусов
        /// </summary>
        /// <param name="inStatus">Статус входного региона</param>
        /// <param name="outStatus">Статус выходного региона</param>
        /// <returns>Общий статус</returns>
        public static GeneralStatus CalculateStatus(GeneralStatus inStatus, GeneralStatus outStatus)
        {
            // initializing retVal
            var retVal = outStatus;

            if (inStatus == GenStatus.CalculationError)
            {
                retVal = GenStatus.CalculationError;
            }
            else if (outStatus != GenStatus.CalculationError)
            {
                // trying to change status for incorrect-depenquent
                if (outStatus != GenStatus.EvaluationIncorrectDependent)
                {
                    // changing status if current is incorrectdependent
                    if (inStatus == GenStatus.EvaluationIncorrectDependent)
                    {
                        // changing to evalutation_only
                        retVal = GenStatus.EvaluationOnly;
                    }
                    else if (inStatus == GenStatus.EvaluationIncorrect &&
                        outStatus != GenStatus.EvaluationOnly)
                    {
                        retVal = GenStatus.EvaluationIncorrectDependent;
                    }
                }
                else
                {
                    retVal = GenStatus.EvaluationOnly;
                }
            }
            
            return retVal;
        }
    }
}
