CREATE TABLE Parametros (ParId integer PRIMARY KEY, ParNombre char(40) NOT NULL, ParValor char(255) NOT NULL);
CREATE TABLE Templates (TemplateId smallint PRIMARY KEY, TemplateNombre char(40) NOT NULL, TemplateDescripcion char(100) NOT NULL, TemplatePath char(256) NOT NULL);
