/*
 * Adds, replaces and reads companies in ClusterServer.Companies, keyed by company id. It also
 * lists the companies linked to an entity through the relation list. Insert gives each new company
 * a fresh Guid, so a caller reads the id from its return value.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Access.Cache.Shared {
    public class CompanyDB {
        public static Guid Insert(object sender, CompanyLong companyLong) {
            // Any id the caller set beforehand is replaced.
            companyLong.Company.Id = Guid.NewGuid();
            ClusterServer.Companies.Add(companyLong.Company.Id, companyLong);
            return companyLong.Company.Id;
        }

        public static void Update(object sender, CompanyLong companyLong) {
            // Update only replaces an existing entry. An unknown id throws KeyNotFoundException,
            // with the id as its message.
            if(!ClusterServer.Companies.ContainsKey(companyLong.Company.Id))
                throw new KeyNotFoundException(companyLong.Company.Id.ToString());
            ClusterServer.Companies[companyLong.Company.Id] = companyLong;
        }

        public static CompanyLong Get(Guid id) {
            // An unknown id throws KeyNotFoundException from the dictionary.
            return ClusterServer.Companies[id];
        }

        /// <summary>
        /// 与实体以该类型关联的公司
        /// </summary>
        public static CompanyItem[] CompaniesFromEntity(IEntityItem item, EntityRelationType relationType) {
            List<CompanyItem> companies = new List<CompanyItem>();
            foreach(EntityRelationItem relation in ClusterServer.Relations) {
                // Only relations of the given kind that point to the item and have a company on
                // the From side count. The name is read from the stored company, so a FromId with
                // no stored company throws in Get.
                if(relation.RelationType == relationType && relation.ToId == item.Id && relation.FromType == EntityType.CompanyItem)
                    companies.Add(new CompanyItem(relation.FromId, Get(relation.FromId).Company.CompanyName));
            }
            return companies.ToArray();
        }
    }
}
