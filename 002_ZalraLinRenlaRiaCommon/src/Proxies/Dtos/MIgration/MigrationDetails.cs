/*
 * Models the JSON returned for a user's SIM migration: banner flags, links, a code, FAQ entries
 * and one entry per SIM. Each SimEvolutionState keeps the raw state text from the payload and
 * derives three read-only values on every access. State maps the text to MigrationStateEnum, and
 * ColorHex and StateName then map that enum to a display color and a label. Nothing is cached, so
 * changing StateMigration changes all three at once.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.MIgration
{
    public class MigrationDetails
    {
        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "linkStoreLocator")]
            public string LinkStoreLocator { get; set; }

            [JsonProperty(PropertyName = "bannerMigrazioneACasa")]
            public bool BannerMigrazioneACasa { get; set; }

            [JsonProperty(PropertyName = "linkSpedizioneACasa")]
            public string LinkSpedizioneACasa { get; set; }

            [JsonProperty(PropertyName = "linkSpedizioneAPoste")]
            public string LinkSpedizioneAPoste { get; set; }

            [JsonProperty(PropertyName = "bannerMigrazioneAPoste")]
            public bool BannerMigrazioneAPoste { get; set; }

            [JsonProperty(PropertyName = "codMigrazione")]
            public string CodMigrazione { get; set; }

            [JsonProperty(PropertyName = "entriesFaq")]
            public List<MigrationFaq> EntriesFaq { get; set; }

            /// <summary>
            /// Each element carries its own raw migration state text, which SimEvolutionState turns
            /// into an enum, a color and a label.
            /// </summary>
            [JsonProperty(PropertyName = "entriesSim")]
            public List<SimEvolutionState> EntriesSim { get; set; }
        }
    }

    public class MigrationFaq
    {
        public static object CONTENT_TYPE_HEADER { get; set; }

        [JsonProperty(PropertyName = "descrizione")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
    }

    public class SimEvolutionState
    {
        [JsonProperty(PropertyName = "sim")]
        public string Sim { get; set; }

        [JsonProperty(PropertyName = "nickname")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "statoMigrazione")]
        public string StateMigration { get; set; }

        [JsonProperty(PropertyName = "descrizione")]
        public string Description { get; set; }

        /// <summary>
        /// Has no setter, so deserialization cannot fill it. When this object is serialized,
        /// Newtonsoft still writes it out along with ColorHex and StateName, because they have
        /// public getters.
        /// </summary>
        public MigrationStateEnum State => GetMigrationState(this.StateMigration);
        public string ColorHex => GetColorHex(this.State);

        public string StateName => GetStateName(this.State);

        /// <summary>
        /// Matches the exact, case-sensitive text, and any value outside the four named SIM states,
        /// including null, falls to STATO_ERRORE. Example: "stato_sim_migrata" yields STATO_ERRORE,
        /// not STATO_MIGRATO.
        /// </summary>
        private static MigrationStateEnum GetMigrationState(string simMigrationState)
        {
            switch (simMigrationState)
            {
                case "STATO_SIM_DA_MIGRARE":
                    return MigrationStateEnum.STATO_DA_MIGRARE;
                case "STATO_SIM_MIGRATA":
                    return MigrationStateEnum.STATO_MIGRATO;
                case "STATO_SIM_IN_MIGRAZIONE":
                    return MigrationStateEnum.STATO_IN_MIGRAZIONE;
                case "STATO_MIGRAZIONE_SIM_SOSPESA":
                    return MigrationStateEnum.STATO_SOSPESO;
                case "STATO_ERRORE":
                    return MigrationStateEnum.STATO_ERRORE;
                default:
                    return MigrationStateEnum.STATO_ERRORE;
            }
        }

        /// <summary>
        /// Fed only from State, which always holds one of the five handled enum values, so each SIM
        /// resolves to one of these five colors; STATO_SOSPESO, for example, gives "#214B35".
        /// </summary>
        private static string GetColorHex(MigrationStateEnum states)
        {
            switch (states)
            {
                case MigrationStateEnum.STATO_DA_MIGRARE:
                    return "#404040";


                case MigrationStateEnum.STATO_IN_MIGRAZIONE:
                    return "#8EC81F";

                case MigrationStateEnum.STATO_MIGRATO:
                    return "#1D9E28";

                case MigrationStateEnum.STATO_SOSPESO:
                    return "#214B35";

                case MigrationStateEnum.STATO_ERRORE:
                    return "#FF0000";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Labels do not simply echo the enum names: STATO_IN_MIGRAZIONE reads "EVOLUTION" and
        /// STATO_MIGRATO reads "SIM RICHIESTA". An unrecognized raw state ends as "CONTATTA IL
        /// SERVIZIO CLIENTI" by way of STATO_ERRORE.
        /// </summary>
        private static string GetStateName(MigrationStateEnum states)
        {
            switch (states)
            {
                case MigrationStateEnum.STATO_DA_MIGRARE:
                    return "DA MIGRARE";


                case MigrationStateEnum.STATO_IN_MIGRAZIONE:
                    return "EVOLUTION";

                case MigrationStateEnum.STATO_MIGRATO:
                    return "SIM RICHIESTA";

                case MigrationStateEnum.STATO_SOSPESO:
                    return "SOSPESA";

                case MigrationStateEnum.STATO_ERRORE:
                    return "CONTATTA IL SERVIZIO CLIENTI";

                default:
                    return "CONTATTA IL SERVIZIO CLIENTI";
            }
        }
    }
}
