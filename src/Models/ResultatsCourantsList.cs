/*
 * ResultatsCourantsList stores current results per game in four serialisable lists, one per result
 * type. GameRules delegates read from and fill the list that matches the configured game.
 */
using ResultatsLotoApp.Models;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ResultatsLotoApp.Models
{
    [DataContract]
    public class ResultatsCourantsList
    {
        [DataMember]
        public List<ResultatLoto> ResultatsLotoCourants { get; set; }
        [DataMember]
        public List<ResultatEuroMillions> ResultatsEuroCourants { get; set; }
        [DataMember]
        public List<ResultatMegaMillions> ResultatsMegaCourants { get; set; }
        [DataMember]
        public List<ResultatPowerBall> ResultatsPowerBallCourants { get; set; }
        /// <summary>
        /// A new instance starts with four empty lists instead of nulls.
        /// </summary>
        public ResultatsCourantsList()
        {
            this.ResultatsLotoCourants = new List<ResultatLoto>();
            this.ResultatsEuroCourants = new List<ResultatEuroMillions>();
            this.ResultatsMegaCourants = new List<ResultatMegaMillions>();
            this.ResultatsPowerBallCourants = new List<ResultatPowerBall>();
        }
    }
}
