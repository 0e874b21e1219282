/*
 * Key, label and value entries of the user's registry data, built from the shared registry DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models{
    public class UserRegistry : BaseModel, IUserInfoData{
        public const string KEY_FIRST_NAME = "first_name";
        public const string KEY_LAST_NAME = "last_name";

        public string Label{get;set;}
        public string Value{get;set;}

        public UserRegistry(){
        }

        public static IEnumerable<UserRegistry> Create(IEnumerable<UserRegistryDto> entities){
            // Select is deferred, so the DTOs are mapped again each time the result is enumerated,
            // and a null sequence throws.
            return entities.Select(el => Create(el.Key, el.Label, el.Value));
        }

        public static UserRegistry Create(string key, string label, string value){
            return new UserRegistry{Key = key, Label = label, Value = value};
        }
    }
}
