-- PostgreSQL schema of the back end: one table per entity, columns named as the models' properties.
CREATE TABLE role (Id uuid PRIMARY KEY, Name text, Slug text, IsActive boolean NOT NULL DEFAULT true);
CREATE TABLE users (Id uuid PRIMARY KEY, UserName text NOT NULL, Password text, IsActive boolean NOT NULL DEFAULT true);
CREATE TABLE userrole (Id uuid PRIMARY KEY, UserId uuid NOT NULL, RoleId uuid NOT NULL);
CREATE TABLE sitelanguage (Id serial PRIMARY KEY, UniqueId uuid NOT NULL, Slug text, Name text, IsActive boolean NOT NULL DEFAULT true);
CREATE TABLE page (Id serial PRIMARY KEY, ParentPageId int, SiteLanguageId int, Title text, RouteValue text, IsParametrized boolean NOT NULL DEFAULT false,
    IsActive boolean NOT NULL DEFAULT true, ListId int, CreateDate timestamp, UpdateDate timestamp);
CREATE TABLE pageplugin (Id serial PRIMARY KEY, PageId int NOT NULL, Name text, CreateDate timestamp, UpdateDate timestamp);
CREATE TABLE pagepluginproperty (Id serial PRIMARY KEY, PagePluginId int NOT NULL, Name text, Value text, CreateDate timestamp, UpdateDate timestamp);
CREATE TABLE list (Id serial PRIMARY KEY, Title text, TableName text);
INSERT INTO sitelanguage (UniqueId, Slug, Name) VALUES ('6f1c1e4e-0d4f-4b7a-9a57-1b2f6e0e0001', 'en', 'English'), ('6f1c1e4e-0d4f-4b7a-9a57-1b2f6e0e0002', 'de', 'Deutsch');
CREATE TABLE module (Id uuid PRIMARY KEY, ParentId uuid, Name text, Alias text);
CREATE TABLE sitemodulerole (Id uuid PRIMARY KEY, ModuleId uuid NOT NULL, RoleId uuid NOT NULL);
CREATE TABLE setting (Id serial PRIMARY KEY, Name text);
CREATE TABLE application (Id serial PRIMARY KEY, Name text);
CREATE TABLE template (Id serial PRIMARY KEY, Name text);
CREATE TABLE templatearea (Id serial PRIMARY KEY, TemplateId int NOT NULL, Name text);
CREATE TABLE templatedata (Id serial PRIMARY KEY, TemplateId int NOT NULL, Name text, Value text);
CREATE TABLE listworkflow (Id serial PRIMARY KEY, ListId int NOT NULL, RoleId uuid NOT NULL, OrderNo int NOT NULL);
CREATE TABLE datatype (Id serial PRIMARY KEY, Name text, SqlType text);
INSERT INTO datatype (Name, SqlType) VALUES ('Text', 'text'), ('Integer', 'integer'), ('Decimal', 'numeric'), ('DateTime', 'timestamp without time zone'), ('Boolean', 'boolean'), ('File', 'text');
CREATE TABLE listcolumn (Id serial PRIMARY KEY, ListId int NOT NULL, FieldName text NOT NULL, Title text, TypeId int NOT NULL);
CREATE TABLE listpermission (Id serial PRIMARY KEY, ListId int NOT NULL, RoleId uuid NOT NULL);
CREATE TABLE listrelation (Id serial PRIMARY KEY, ListId int NOT NULL, RelatedListId int NOT NULL);
CREATE TABLE content (Id uuid PRIMARY KEY, CreateDate timestamp, BundleGuid text);
CREATE TABLE listitemversion (Id serial PRIMARY KEY, ListId int NOT NULL, ContentId uuid NOT NULL, SiteLanguageId uuid NOT NULL, Data text, UserId uuid, CreateDate timestamp, BundleGuid text);
CREATE TABLE listitemfile (Id serial PRIMARY KEY, ListItemVersionId int NOT NULL, ListColumnId int NOT NULL, FileName text, Data bytea);
CREATE TABLE task (Id serial PRIMARY KEY, ListId int NOT NULL, ContentId uuid NOT NULL, RoleId uuid NOT NULL, UserId uuid, TaskType int NOT NULL, IsTerminated boolean NOT NULL DEFAULT false, CreateDate timestamp);
